/*
 * Declares the repair model's enumerations; all but Priority pin explicit integers, some of them
 * negative, so each member keeps its number if the members are reordered.
 */
namespace Repair_Model
{
    public enum UserVerify
    {
        NOT_VERRIFY = -1,
        VERIFY_OK = 1,
        VERIFY_NO = 0
    }


    /// <summary>
    /// With no explicit values, the members take 0 to 3 in declaration order, so inserting or
    /// moving a member renumbers the rest.
    /// </summary>
    public enum Priority
    {
        LI_KE,
        YOU_XIAN,
        PU_TONG,
        ZHAN_HUAN
    }

    public enum CostClass
    {
        REN_GONG = 1,
        CAI_LIAO = 0,
        QI_TA = -1
    }

    public enum RepairState
    {
        REASSIGNMENT = -2,
        NOTASSIGNED = -1,
        PENGDING = 0,
        PROCESSING = 1,
        REJECT = 2,
        COMPLETE = 3,
        COMPLETE_EVALUATION = 4
    }

    public enum ReassignedState
    {
        WEI_CHA_KAN = -1,
        TONG_GUO = 1,
        WEI_TONG_GUO = 0
    }

    public enum Evaluation
    {
        HaoPing = 1,
        ZhongPing = 0,
        ChaPing = -1
    }
}
