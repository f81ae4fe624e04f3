/*
 * Holds one record of four columns with the same per-column bookkeeping. Each value setter stores
 * the value, sets the column's assigned mark and clears its NULL mark. Each DBNull_ setter accepts
 * only true and sets both NULL and assigned. Each IsAssignment_ property overwrites just the
 * assigned mark. A nested class _ holds a string constant for the rp_path column name, so callers
 * can refer to that column without a literal.
 */
using System;

namespace Repair_Model{
public class SOLLAZO_RepairPhoto_Model{
/// <summary>
/// Starts as Guid.Empty; IsAssignment_rp_id and DBNull_rp_id, not the value, show whether it was
/// set.
/// </summary>
private System.Guid _rp_id;
    public System.Guid rp_id{
        get{return _rp_id;}
        set{
            _rp_id = value;
_isAssignment_rp_id = true;
_DBNull_rp_id = false;
        }
    }
    /// <summary>
    /// 是否给_rp_id赋值NULL
    /// </summary>
    public bool DBNull_rp_id {
       get{
         return _DBNull_rp_id;
       }
       set{
        if(value==true){
            _DBNull_rp_id = true;
            _isAssignment_rp_id = true;
        }
        else{
             throw new Exception("_DBNull_rp_id 不允许设置 false,如需取消NULL赋值 您可以赋值rp_id!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rp_id赋值
    /// </summary>
    public bool IsAssignment_rp_id{
       get{
         return _isAssignment_rp_id;
       }
       set{
         _isAssignment_rp_id = value;
       }
     }
/// <summary>
/// Starts null. Assigning null still counts as an assignment and leaves DBNull_rp_path false, so
/// marking the column NULL needs DBNull_rp_path = true.
/// </summary>
private string _rp_path;
    public string rp_path{
        get{return _rp_path;}
        set{
            _rp_path = value;
_isAssignment_rp_path = true;
_DBNull_rp_path = false;
        }
    }
    /// <summary>
    /// 是否给_rp_path赋值NULL
    /// </summary>
    public bool DBNull_rp_path {
       get{
         return _DBNull_rp_path;
       }
       set{
        if(value==true){
            _DBNull_rp_path = true;
            _isAssignment_rp_path = true;
        }
        else{
             // Thrown for false only; to undo a NULL mark, assign rp_path, which resets
             // DBNull_rp_path to false.
             throw new Exception("_DBNull_rp_path 不允许设置 false,如需取消NULL赋值 您可以赋值rp_path!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rp_path赋值
    /// </summary>
    public bool IsAssignment_rp_path{
       get{
         return _isAssignment_rp_path;
       }
       set{
         _isAssignment_rp_path = value;
       }
     }
private System.Guid _rp_rid;
    public System.Guid rp_rid{
        get{return _rp_rid;}
        set{
            _rp_rid = value;
_isAssignment_rp_rid = true;
_DBNull_rp_rid = false;
        }
    }
    /// <summary>
    /// 是否给_rp_rid赋值NULL
    /// </summary>
    public bool DBNull_rp_rid {
       get{
         return _DBNull_rp_rid;
       }
       set{
        if(value==true){
            _DBNull_rp_rid = true;
            _isAssignment_rp_rid = true;
        }
        else{
             throw new Exception("_DBNull_rp_rid 不允许设置 false,如需取消NULL赋值 您可以赋值rp_rid!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rp_rid赋值
    /// </summary>
    public bool IsAssignment_rp_rid{
       get{
         return _isAssignment_rp_rid;
       }
       set{
         _isAssignment_rp_rid = value;
       }
     }
/// <summary>
/// Starts as DateTime.MinValue; setting DBNull_rp_cdate = true afterwards keeps the stored date but
/// marks the column NULL.
/// </summary>
private System.DateTime _rp_cdate;
    public System.DateTime rp_cdate{
        get{return _rp_cdate;}
        set{
            _rp_cdate = value;
_isAssignment_rp_cdate = true;
_DBNull_rp_cdate = false;
        }
    }
    /// <summary>
    /// 是否给_rp_cdate赋值NULL
    /// </summary>
    public bool DBNull_rp_cdate {
       get{
         return _DBNull_rp_cdate;
       }
       set{
        if(value==true){
            _DBNull_rp_cdate = true;
            _isAssignment_rp_cdate = true;
        }
        else{
             throw new Exception("_DBNull_rp_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值rp_cdate!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rp_cdate赋值
    /// </summary>
    public bool IsAssignment_rp_cdate{
       get{
         return _isAssignment_rp_cdate;
       }
       set{
         _isAssignment_rp_cdate = value;
       }
     }
/// <summary>
/// These are declared after the properties but initialised when the object is created; all eight
/// start false, meaning no column is assigned and none is NULL.
/// </summary>
private bool _isAssignment_rp_id = false;
private bool _DBNull_rp_id = false;
private bool _isAssignment_rp_path = false;
private bool _DBNull_rp_path = false;
private bool _isAssignment_rp_rid = false;
private bool _DBNull_rp_rid = false;
private bool _isAssignment_rp_cdate = false;
private bool _DBNull_rp_cdate = false;
/// <summary>
/// 字段名
/// </summary>
public class _ { public const string rp_path = "rp_path"; }
}

}
