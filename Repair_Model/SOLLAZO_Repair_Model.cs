/*
 * Holds one record of nineteen columns as typed properties, each paired with a NULL mark and an
 * assigned mark, so a caller can tell an unset column from one set to a default value or marked
 * NULL. For every column, the value setter stores the value, sets the assigned mark and clears the
 * NULL mark. The DBNull_ setter accepts only true and sets both marks, and the IsAssignment_
 * property reads or overwrites the assigned mark on its own. The marks are private bools declared
 * at the end, all false at creation. A nested class _ exposes the r_id column name as a constant.
 */
using System;

namespace Repair_Model{
public class SOLLAZO_Repair_Model{
/// <summary>
/// Starts as Guid.Empty; whether it was set is kept in _isAssignment_r_id and _DBNull_r_id, not in
/// the value.
/// </summary>
private System.Guid _r_id;
    public System.Guid r_id{
        get{return _r_id;}
        set{
            _r_id = value;
// Each value setter in this class sets the assigned mark and clears the NULL mark together, so
// assigning a value is the one way to undo a NULL mark.
_isAssignment_r_id = true;
_DBNull_r_id = false;
        }
    }
    /// <summary>
    /// 是否给_r_id赋值NULL
    /// </summary>
    public bool DBNull_r_id {
       get{
         return _DBNull_r_id;
       }
       set{
        // Accepts only true, and _r_id keeps its last value, so r_id still returns it while
        // DBNull_r_id reads true.
        if(value==true){
            _DBNull_r_id = true;
            _isAssignment_r_id = true;
        }
        else{
             // False is rejected with a plain Exception even when the mark is already false; the
             // message points to assigning r_id instead, and no flag changes.
             throw new Exception("_DBNull_r_id 不允许设置 false,如需取消NULL赋值 您可以赋值r_id!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_id赋值
    /// </summary>
    public bool IsAssignment_r_id{
       get{
         return _isAssignment_r_id;
       }
       set{
         // Writes the assigned mark alone: setting it false neither clears DBNull_r_id nor resets
         // r_id, so a column can read NULL yet unassigned.
         _isAssignment_r_id = value;
       }
     }
/// <summary>
/// A Guid column that, like r_id, starts as Guid.Empty; its marks are independent of r_id's.
/// </summary>
private System.Guid _r_uid;
    public System.Guid r_uid{
        get{return _r_uid;}
        set{
            _r_uid = value;
_isAssignment_r_uid = true;
_DBNull_r_uid = false;
        }
    }
    /// <summary>
    /// 是否给_r_uid赋值NULL
    /// </summary>
    public bool DBNull_r_uid {
       get{
         return _DBNull_r_uid;
       }
       set{
        if(value==true){
            _DBNull_r_uid = true;
            _isAssignment_r_uid = true;
        }
        else{
             throw new Exception("_DBNull_r_uid 不允许设置 false,如需取消NULL赋值 您可以赋值r_uid!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_uid赋值
    /// </summary>
    public bool IsAssignment_r_uid{
       get{
         return _isAssignment_r_uid;
       }
       set{
         _isAssignment_r_uid = value;
       }
     }
/// <summary>
/// Int columns start at 0, so an r_index of 0 read back cannot be told from an unset one without
/// IsAssignment_r_index.
/// </summary>
private int _r_index;
    public int r_index{
        get{return _r_index;}
        set{
            _r_index = value;
_isAssignment_r_index = true;
_DBNull_r_index = false;
        }
    }
    /// <summary>
    /// 是否给_r_index赋值NULL
    /// </summary>
    public bool DBNull_r_index {
       get{
         return _DBNull_r_index;
       }
       set{
        if(value==true){
            _DBNull_r_index = true;
            _isAssignment_r_index = true;
        }
        else{
             throw new Exception("_DBNull_r_index 不允许设置 false,如需取消NULL赋值 您可以赋值r_index!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_index赋值
    /// </summary>
    public bool IsAssignment_r_index{
       get{
         return _isAssignment_r_index;
       }
       set{
         _isAssignment_r_index = value;
       }
     }
/// <summary>
/// String columns start null. Assigning null sets the assigned mark and leaves DBNull_r_title
/// false, so null in the property and a NULL mark are separate states.
/// </summary>
private string _r_title;
    public string r_title{
        get{return _r_title;}
        set{
            _r_title = value;
_isAssignment_r_title = true;
_DBNull_r_title = false;
        }
    }
    /// <summary>
    /// 是否给_r_title赋值NULL
    /// </summary>
    public bool DBNull_r_title {
       get{
         return _DBNull_r_title;
       }
       set{
        if(value==true){
            _DBNull_r_title = true;
            _isAssignment_r_title = true;
        }
        else{
             throw new Exception("_DBNull_r_title 不允许设置 false,如需取消NULL赋值 您可以赋值r_title!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_title赋值
    /// </summary>
    public bool IsAssignment_r_title{
       get{
         return _isAssignment_r_title;
       }
       set{
         _isAssignment_r_title = value;
       }
     }
/// <summary>
/// Trace: r_priority = 3 gives assigned true and NULL false. DBNull_r_priority = true then gives
/// NULL true with _r_priority still 3. IsAssignment_r_priority = false then leaves NULL true and
/// assigned false.
/// </summary>
private int _r_priority;
    public int r_priority{
        get{return _r_priority;}
        set{
            _r_priority = value;
_isAssignment_r_priority = true;
_DBNull_r_priority = false;
        }
    }
    /// <summary>
    /// 是否给_r_priority赋值NULL
    /// </summary>
    public bool DBNull_r_priority {
       get{
         return _DBNull_r_priority;
       }
       set{
        if(value==true){
            _DBNull_r_priority = true;
            _isAssignment_r_priority = true;
        }
        else{
             throw new Exception("_DBNull_r_priority 不允许设置 false,如需取消NULL赋值 您可以赋值r_priority!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_priority赋值
    /// </summary>
    public bool IsAssignment_r_priority{
       get{
         return _isAssignment_r_priority;
       }
       set{
         _isAssignment_r_priority = value;
       }
     }
/// <summary>
/// The public members use r_linkMan while the backing field and marks use r_linkman; the names
/// differ only in case, and all three members share one value and one pair of marks.
/// </summary>
private string _r_linkman;
    public string r_linkMan{
        get{return _r_linkman;}
        set{
            _r_linkman = value;
_isAssignment_r_linkman = true;
_DBNull_r_linkman = false;
        }
    }
    /// <summary>
    /// 是否给_r_linkman赋值NULL
    /// </summary>
    public bool DBNull_r_linkMan {
       get{
         return _DBNull_r_linkman;
       }
       set{
        if(value==true){
            _DBNull_r_linkman = true;
            _isAssignment_r_linkman = true;
        }
        else{
             throw new Exception("_DBNull_r_linkman 不允许设置 false,如需取消NULL赋值 您可以赋值r_linkman!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_linkman赋值
    /// </summary>
    public bool IsAssignment_r_linkMan{
       get{
         return _isAssignment_r_linkman;
       }
       set{
         _isAssignment_r_linkman = value;
       }
     }
/// <summary>
/// Same string pattern as r_title: it starts null, and the setter stores whatever text it is given
/// without checking it.
/// </summary>
private string _r_phone;
    public string r_phone{
        get{return _r_phone;}
        set{
            _r_phone = value;
_isAssignment_r_phone = true;
_DBNull_r_phone = false;
        }
    }
    /// <summary>
    /// 是否给_r_phone赋值NULL
    /// </summary>
    public bool DBNull_r_phone {
       get{
         return _DBNull_r_phone;
       }
       set{
        if(value==true){
            _DBNull_r_phone = true;
            _isAssignment_r_phone = true;
        }
        else{
             throw new Exception("_DBNull_r_phone 不允许设置 false,如需取消NULL赋值 您可以赋值r_phone!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_phone赋值
    /// </summary>
    public bool IsAssignment_r_phone{
       get{
         return _isAssignment_r_phone;
       }
       set{
         _isAssignment_r_phone = value;
       }
     }
/// <summary>
/// As with the other string columns, an empty string is stored as is and counts as an assigned,
/// non-NULL value.
/// </summary>
private string _r_address;
    public string r_address{
        get{return _r_address;}
        set{
            _r_address = value;
_isAssignment_r_address = true;
_DBNull_r_address = false;
        }
    }
    /// <summary>
    /// 是否给_r_address赋值NULL
    /// </summary>
    public bool DBNull_r_address {
       get{
         return _DBNull_r_address;
       }
       set{
        if(value==true){
            _DBNull_r_address = true;
            _isAssignment_r_address = true;
        }
        else{
             throw new Exception("_DBNull_r_address 不允许设置 false,如需取消NULL赋值 您可以赋值r_address!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_address赋值
    /// </summary>
    public bool IsAssignment_r_address{
       get{
         return _isAssignment_r_address;
       }
       set{
         _isAssignment_r_address = value;
       }
     }
/// <summary>
/// Any string length is stored as given; no trimming or validation happens in this class.
/// </summary>
private string _r_description;
    public string r_description{
        get{return _r_description;}
        set{
            _r_description = value;
_isAssignment_r_description = true;
_DBNull_r_description = false;
        }
    }
    /// <summary>
    /// 是否给_r_description赋值NULL
    /// </summary>
    public bool DBNull_r_description {
       get{
         return _DBNull_r_description;
       }
       set{
        if(value==true){
            _DBNull_r_description = true;
            _isAssignment_r_description = true;
        }
        else{
             throw new Exception("_DBNull_r_description 不允许设置 false,如需取消NULL赋值 您可以赋值r_description!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_description赋值
    /// </summary>
    public bool IsAssignment_r_description{
       get{
         return _isAssignment_r_description;
       }
       set{
         _isAssignment_r_description = value;
       }
     }
/// <summary>
/// Another Guid column; setting it to Guid.Empty still marks it assigned, so Guid.Empty in the
/// value does not mean unset.
/// </summary>
private System.Guid _r_lid;
    public System.Guid r_lid{
        get{return _r_lid;}
        set{
            _r_lid = value;
_isAssignment_r_lid = true;
_DBNull_r_lid = false;
        }
    }
    /// <summary>
    /// 是否给_r_lid赋值NULL
    /// </summary>
    public bool DBNull_r_lid {
       get{
         return _DBNull_r_lid;
       }
       set{
        if(value==true){
            _DBNull_r_lid = true;
            _isAssignment_r_lid = true;
        }
        else{
             throw new Exception("_DBNull_r_lid 不允许设置 false,如需取消NULL赋值 您可以赋值r_lid!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_lid赋值
    /// </summary>
    public bool IsAssignment_r_lid{
       get{
         return _isAssignment_r_lid;
       }
       set{
         _isAssignment_r_lid = value;
       }
     }
/// <summary>
/// The int columns r_state through r_quality each start at 0 and accept any int, including negative
/// values; no range is enforced here.
/// </summary>
private int _r_state;
    public int r_state{
        get{return _r_state;}
        set{
            _r_state = value;
_isAssignment_r_state = true;
_DBNull_r_state = false;
        }
    }
    /// <summary>
    /// 是否给_r_state赋值NULL
    /// </summary>
    public bool DBNull_r_state {
       get{
         return _DBNull_r_state;
       }
       set{
        if(value==true){
            _DBNull_r_state = true;
            _isAssignment_r_state = true;
        }
        else{
             throw new Exception("_DBNull_r_state 不允许设置 false,如需取消NULL赋值 您可以赋值r_state!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_state赋值
    /// </summary>
    public bool IsAssignment_r_state{
       get{
         return _isAssignment_r_state;
       }
       set{
         _isAssignment_r_state = value;
       }
     }
/// <summary>
/// r_evaluation, r_speed, r_attitude and r_quality share the int pattern; each has its own marks,
/// so setting one leaves the others' IsAssignment_ flags false.
/// </summary>
private int _r_evaluation;
    public int r_evaluation{
        get{return _r_evaluation;}
        set{
            _r_evaluation = value;
_isAssignment_r_evaluation = true;
_DBNull_r_evaluation = false;
        }
    }
    /// <summary>
    /// 是否给_r_evaluation赋值NULL
    /// </summary>
    public bool DBNull_r_evaluation {
       get{
         return _DBNull_r_evaluation;
       }
       set{
        if(value==true){
            _DBNull_r_evaluation = true;
            _isAssignment_r_evaluation = true;
        }
        else{
             throw new Exception("_DBNull_r_evaluation 不允许设置 false,如需取消NULL赋值 您可以赋值r_evaluation!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_evaluation赋值
    /// </summary>
    public bool IsAssignment_r_evaluation{
       get{
         return _isAssignment_r_evaluation;
       }
       set{
         _isAssignment_r_evaluation = value;
       }
     }
private int _r_speed;
    public int r_speed{
        get{return _r_speed;}
        set{
            _r_speed = value;
_isAssignment_r_speed = true;
_DBNull_r_speed = false;
        }
    }
    /// <summary>
    /// 是否给_r_speed赋值NULL
    /// </summary>
    public bool DBNull_r_speed {
       get{
         return _DBNull_r_speed;
       }
       set{
        if(value==true){
            _DBNull_r_speed = true;
            _isAssignment_r_speed = true;
        }
        else{
             throw new Exception("_DBNull_r_speed 不允许设置 false,如需取消NULL赋值 您可以赋值r_speed!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_speed赋值
    /// </summary>
    public bool IsAssignment_r_speed{
       get{
         return _isAssignment_r_speed;
       }
       set{
         _isAssignment_r_speed = value;
       }
     }
private int _r_attitude;
    public int r_attitude{
        get{return _r_attitude;}
        set{
            _r_attitude = value;
_isAssignment_r_attitude = true;
_DBNull_r_attitude = false;
        }
    }
    /// <summary>
    /// 是否给_r_attitude赋值NULL
    /// </summary>
    public bool DBNull_r_attitude {
       get{
         return _DBNull_r_attitude;
       }
       set{
        if(value==true){
            _DBNull_r_attitude = true;
            _isAssignment_r_attitude = true;
        }
        else{
             throw new Exception("_DBNull_r_attitude 不允许设置 false,如需取消NULL赋值 您可以赋值r_attitude!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_attitude赋值
    /// </summary>
    public bool IsAssignment_r_attitude{
       get{
         return _isAssignment_r_attitude;
       }
       set{
         _isAssignment_r_attitude = value;
       }
     }
/// <summary>
/// On a fresh object, setting DBNull_r_quality = true gives assigned true and NULL true while
/// r_quality still reads 0.
/// </summary>
private int _r_quality;
    public int r_quality{
        get{return _r_quality;}
        set{
            _r_quality = value;
_isAssignment_r_quality = true;
_DBNull_r_quality = false;
        }
    }
    /// <summary>
    /// 是否给_r_quality赋值NULL
    /// </summary>
    public bool DBNull_r_quality {
       get{
         return _DBNull_r_quality;
       }
       set{
        if(value==true){
            _DBNull_r_quality = true;
            _isAssignment_r_quality = true;
        }
        else{
             throw new Exception("_DBNull_r_quality 不允许设置 false,如需取消NULL赋值 您可以赋值r_quality!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_quality赋值
    /// </summary>
    public bool IsAssignment_r_quality{
       get{
         return _isAssignment_r_quality;
       }
       set{
         _isAssignment_r_quality = value;
       }
     }
/// <summary>
/// As with r_linkMan, the public name r_eContent differs only in case from its backing field
/// _r_econtent and its marks.
/// </summary>
private string _r_econtent;
    public string r_eContent{
        get{return _r_econtent;}
        set{
            _r_econtent = value;
_isAssignment_r_econtent = true;
_DBNull_r_econtent = false;
        }
    }
    /// <summary>
    /// 是否给_r_econtent赋值NULL
    /// </summary>
    public bool DBNull_r_eContent {
       get{
         return _DBNull_r_econtent;
       }
       set{
        if(value==true){
            _DBNull_r_econtent = true;
            _isAssignment_r_econtent = true;
        }
        else{
             throw new Exception("_DBNull_r_econtent 不允许设置 false,如需取消NULL赋值 您可以赋值r_econtent!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_econtent赋值
    /// </summary>
    public bool IsAssignment_r_eContent{
       get{
         return _isAssignment_r_econtent;
       }
       set{
         _isAssignment_r_econtent = value;
       }
     }
/// <summary>
/// DateTime columns start at default(DateTime), which is DateTime.MinValue, and accept any
/// DateTime; the setter neither converts the value nor checks its Kind.
/// </summary>
private System.DateTime _r_edate;
    public System.DateTime r_edate{
        get{return _r_edate;}
        set{
            _r_edate = value;
_isAssignment_r_edate = true;
_DBNull_r_edate = false;
        }
    }
    /// <summary>
    /// 是否给_r_edate赋值NULL
    /// </summary>
    public bool DBNull_r_edate {
       get{
         return _DBNull_r_edate;
       }
       set{
        if(value==true){
            _DBNull_r_edate = true;
            _isAssignment_r_edate = true;
        }
        else{
             // As in every DBNull_ setter here, the exception is thrown before any field is
             // written.
             throw new Exception("_DBNull_r_edate 不允许设置 false,如需取消NULL赋值 您可以赋值r_edate!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_edate赋值
    /// </summary>
    public bool IsAssignment_r_edate{
       get{
         return _isAssignment_r_edate;
       }
       set{
         _isAssignment_r_edate = value;
       }
     }
/// <summary>
/// The marks for r_cdate are separate from those of r_edate and r_udate, so each date can be
/// assigned, marked NULL or left unset on its own.
/// </summary>
private System.DateTime _r_cdate;
    public System.DateTime r_cdate{
        get{return _r_cdate;}
        set{
            _r_cdate = value;
_isAssignment_r_cdate = true;
_DBNull_r_cdate = false;
        }
    }
    /// <summary>
    /// 是否给_r_cdate赋值NULL
    /// </summary>
    public bool DBNull_r_cdate {
       get{
         return _DBNull_r_cdate;
       }
       set{
        if(value==true){
            _DBNull_r_cdate = true;
            _isAssignment_r_cdate = true;
        }
        else{
             throw new Exception("_DBNull_r_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值r_cdate!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_cdate赋值
    /// </summary>
    public bool IsAssignment_r_cdate{
       get{
         return _isAssignment_r_cdate;
       }
       set{
         _isAssignment_r_cdate = value;
       }
     }
/// <summary>
/// Assigning r_udate does not touch r_cdate or r_edate; each date column has to be set separately.
/// </summary>
private System.DateTime _r_udate;
    public System.DateTime r_udate{
        get{return _r_udate;}
        set{
            _r_udate = value;
_isAssignment_r_udate = true;
_DBNull_r_udate = false;
        }
    }
    /// <summary>
    /// 是否给_r_udate赋值NULL
    /// </summary>
    public bool DBNull_r_udate {
       get{
         return _DBNull_r_udate;
       }
       set{
        if(value==true){
            _DBNull_r_udate = true;
            _isAssignment_r_udate = true;
        }
        else{
             throw new Exception("_DBNull_r_udate 不允许设置 false,如需取消NULL赋值 您可以赋值r_udate!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对r_udate赋值
    /// </summary>
    public bool IsAssignment_r_udate{
       get{
         return _isAssignment_r_udate;
       }
       set{
         _isAssignment_r_udate = value;
       }
     }
/// <summary>
/// Initialised to false when the object is created. There are nineteen pairs, one assigned mark and
/// one NULL mark per column, and they are read and written only through the properties above.
/// </summary>
private bool _isAssignment_r_id = false;
private bool _DBNull_r_id = false;
private bool _isAssignment_r_uid = false;
private bool _DBNull_r_uid = false;
private bool _isAssignment_r_index = false;
private bool _DBNull_r_index = false;
private bool _isAssignment_r_title = false;
private bool _DBNull_r_title = false;
private bool _isAssignment_r_priority = false;
private bool _DBNull_r_priority = false;
private bool _isAssignment_r_linkman = false;
private bool _DBNull_r_linkman = false;
private bool _isAssignment_r_phone = false;
private bool _DBNull_r_phone = false;
private bool _isAssignment_r_address = false;
private bool _DBNull_r_address = false;
private bool _isAssignment_r_description = false;
private bool _DBNull_r_description = false;
private bool _isAssignment_r_lid = false;
private bool _DBNull_r_lid = false;
private bool _isAssignment_r_state = false;
private bool _DBNull_r_state = false;
private bool _isAssignment_r_evaluation = false;
private bool _DBNull_r_evaluation = false;
private bool _isAssignment_r_speed = false;
private bool _DBNull_r_speed = false;
private bool _isAssignment_r_attitude = false;
private bool _DBNull_r_attitude = false;
private bool _isAssignment_r_quality = false;
private bool _DBNull_r_quality = false;
private bool _isAssignment_r_econtent = false;
private bool _DBNull_r_econtent = false;
private bool _isAssignment_r_edate = false;
private bool _DBNull_r_edate = false;
private bool _isAssignment_r_cdate = false;
private bool _DBNull_r_cdate = false;
private bool _isAssignment_r_udate = false;
/// <summary>
/// This is the last pair, for r_udate; adding a column means adding a value property, its two mark
/// properties and a pair of fields like this one.
/// </summary>
private bool _DBNull_r_udate = false;
/// <summary>
/// 字段名
/// </summary>
public class _ { public const string r_id = "r_id"; }
}

}
