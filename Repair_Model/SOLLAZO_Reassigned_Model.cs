/*
 * Holds one record of eight columns as typed properties, and tracks for each column whether it has
 * been set and whether it should be NULL. Each column has three linked members. The value setter
 * stores the value, marks the column assigned and clears its NULL mark. The DBNull_ setter accepts
 * only true and then marks the column both NULL and assigned. The IsAssignment_ property reads or
 * overwrites the assigned mark on its own. The marks are private bools declared after the
 * properties, and all start false, so a caller can tell an unset column from one set to its type's
 * default or marked NULL.
 */
using System;

namespace Repair_Model{
public class SOLLAZO_Reassigned_Model{
/// <summary>
/// Starts as Guid.Empty, so reading rd_id cannot show whether it was assigned; check
/// IsAssignment_rd_id and DBNull_rd_id instead.
/// </summary>
private System.Guid _rd_id;
    public System.Guid rd_id{
        get{return _rd_id;}
        set{
            _rd_id = value;
// Assigning a value is the only way to clear the NULL mark: after DBNull_rd_id = true, setting
// rd_id = x makes DBNull_rd_id false and IsAssignment_rd_id true.
_isAssignment_rd_id = true;
_DBNull_rd_id = false;
        }
    }
    /// <summary>
    /// 是否给_rd_id赋值NULL
    /// </summary>
    public bool DBNull_rd_id {
       get{
         return _DBNull_rd_id;
       }
       set{
        // Only true is accepted, and _rd_id is left as it was, so the value getter still returns
        // the last value while the column is marked NULL.
        if(value==true){
            _DBNull_rd_id = true;
            _isAssignment_rd_id = true;
        }
        else{
             // Passing false throws a plain Exception whose message says to assign rd_id instead
             // to cancel the NULL mark; no flag changes in that call.
             throw new Exception("_DBNull_rd_id 不允许设置 false,如需取消NULL赋值 您可以赋值rd_id!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_id赋值
    /// </summary>
    public bool IsAssignment_rd_id{
       get{
         return _isAssignment_rd_id;
       }
       set{
         // This setter writes only the assigned mark, so setting false after DBNull_rd_id = true
         // leaves DBNull_rd_id true while IsAssignment_rd_id reads false.
         _isAssignment_rd_id = value;
       }
     }
/// <summary>
/// Starts as 0, so a zero read back cannot be told from an unset column without
/// IsAssignment_rd_index.
/// </summary>
private int _rd_index;
    public int rd_index{
        get{return _rd_index;}
        set{
            _rd_index = value;
_isAssignment_rd_index = true;
_DBNull_rd_index = false;
        }
    }
    /// <summary>
    /// 是否给_rd_index赋值NULL
    /// </summary>
    public bool DBNull_rd_index {
       get{
         return _DBNull_rd_index;
       }
       set{
        if(value==true){
            _DBNull_rd_index = true;
            _isAssignment_rd_index = true;
        }
        else{
             throw new Exception("_DBNull_rd_index 不允许设置 false,如需取消NULL赋值 您可以赋值rd_index!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_index赋值
    /// </summary>
    public bool IsAssignment_rd_index{
       get{
         return _isAssignment_rd_index;
       }
       set{
         _isAssignment_rd_index = value;
       }
     }
private System.Guid _rd_rid;
    public System.Guid rd_rid{
        get{return _rd_rid;}
        set{
            _rd_rid = value;
_isAssignment_rd_rid = true;
_DBNull_rd_rid = false;
        }
    }
    /// <summary>
    /// 是否给_rd_rid赋值NULL
    /// </summary>
    public bool DBNull_rd_rid {
       get{
         return _DBNull_rd_rid;
       }
       set{
        if(value==true){
            _DBNull_rd_rid = true;
            _isAssignment_rd_rid = true;
        }
        else{
             throw new Exception("_DBNull_rd_rid 不允许设置 false,如需取消NULL赋值 您可以赋值rd_rid!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_rid赋值
    /// </summary>
    public bool IsAssignment_rd_rid{
       get{
         return _isAssignment_rd_rid;
       }
       set{
         _isAssignment_rd_rid = value;
       }
     }
private System.Guid _rd_lid;
    public System.Guid rd_lid{
        get{return _rd_lid;}
        set{
            _rd_lid = value;
_isAssignment_rd_lid = true;
_DBNull_rd_lid = false;
        }
    }
    /// <summary>
    /// 是否给_rd_lid赋值NULL
    /// </summary>
    public bool DBNull_rd_lid {
       get{
         return _DBNull_rd_lid;
       }
       set{
        if(value==true){
            _DBNull_rd_lid = true;
            _isAssignment_rd_lid = true;
        }
        else{
             throw new Exception("_DBNull_rd_lid 不允许设置 false,如需取消NULL赋值 您可以赋值rd_lid!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_lid赋值
    /// </summary>
    public bool IsAssignment_rd_lid{
       get{
         return _isAssignment_rd_lid;
       }
       set{
         _isAssignment_rd_lid = value;
       }
     }
/// <summary>
/// Trace: rd_state = 2 gives assigned true and NULL false; DBNull_rd_state = true then gives NULL
/// true with _rd_state still 2; rd_state = 5 then clears NULL again.
/// </summary>
private int _rd_state;
    public int rd_state{
        get{return _rd_state;}
        set{
            _rd_state = value;
_isAssignment_rd_state = true;
_DBNull_rd_state = false;
        }
    }
    /// <summary>
    /// 是否给_rd_state赋值NULL
    /// </summary>
    public bool DBNull_rd_state {
       get{
         return _DBNull_rd_state;
       }
       set{
        if(value==true){
            _DBNull_rd_state = true;
            _isAssignment_rd_state = true;
        }
        else{
             throw new Exception("_DBNull_rd_state 不允许设置 false,如需取消NULL赋值 您可以赋值rd_state!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_state赋值
    /// </summary>
    public bool IsAssignment_rd_state{
       get{
         return _isAssignment_rd_state;
       }
       set{
         _isAssignment_rd_state = value;
       }
     }
/// <summary>
/// This is the only reference-typed column here. It starts null, and assigning null still sets the
/// assigned mark and clears the NULL mark, just as any other value does.
/// </summary>
private string _rd_why;
    public string rd_why{
        get{return _rd_why;}
        set{
            _rd_why = value;
_isAssignment_rd_why = true;
_DBNull_rd_why = false;
        }
    }
    /// <summary>
    /// 是否给_rd_why赋值NULL
    /// </summary>
    public bool DBNull_rd_why {
       get{
         return _DBNull_rd_why;
       }
       set{
        if(value==true){
            _DBNull_rd_why = true;
            _isAssignment_rd_why = true;
        }
        else{
             throw new Exception("_DBNull_rd_why 不允许设置 false,如需取消NULL赋值 您可以赋值rd_why!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_why赋值
    /// </summary>
    public bool IsAssignment_rd_why{
       get{
         return _isAssignment_rd_why;
       }
       set{
         _isAssignment_rd_why = value;
       }
     }
/// <summary>
/// Starts as default(DateTime), which is DateTime.MinValue, until assigned.
/// </summary>
private System.DateTime _rd_cdate;
    public System.DateTime rd_cdate{
        get{return _rd_cdate;}
        set{
            _rd_cdate = value;
_isAssignment_rd_cdate = true;
_DBNull_rd_cdate = false;
        }
    }
    /// <summary>
    /// 是否给_rd_cdate赋值NULL
    /// </summary>
    public bool DBNull_rd_cdate {
       get{
         return _DBNull_rd_cdate;
       }
       set{
        if(value==true){
            _DBNull_rd_cdate = true;
            _isAssignment_rd_cdate = true;
        }
        else{
             throw new Exception("_DBNull_rd_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值rd_cdate!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_cdate赋值
    /// </summary>
    public bool IsAssignment_rd_cdate{
       get{
         return _isAssignment_rd_cdate;
       }
       set{
         _isAssignment_rd_cdate = value;
       }
     }
/// <summary>
/// Same pattern as rd_cdate; the two DateTime columns keep separate marks, so setting one does not
/// affect the other.
/// </summary>
private System.DateTime _rd_udate;
    public System.DateTime rd_udate{
        get{return _rd_udate;}
        set{
            _rd_udate = value;
_isAssignment_rd_udate = true;
_DBNull_rd_udate = false;
        }
    }
    /// <summary>
    /// 是否给_rd_udate赋值NULL
    /// </summary>
    public bool DBNull_rd_udate {
       get{
         return _DBNull_rd_udate;
       }
       set{
        if(value==true){
            _DBNull_rd_udate = true;
            _isAssignment_rd_udate = true;
        }
        else{
             throw new Exception("_DBNull_rd_udate 不允许设置 false,如需取消NULL赋值 您可以赋值rd_udate!");
        }
       }
     }
    /// <summary>
    /// 获取或设置是否对rd_udate赋值
    /// </summary>
    public bool IsAssignment_rd_udate{
       get{
         return _isAssignment_rd_udate;
       }
       set{
         _isAssignment_rd_udate = value;
       }
     }
/// <summary>
/// Field initializers run when the object is created, so every column starts with both marks false
/// until one of its setters runs.
/// </summary>
private bool _isAssignment_rd_id = false;
private bool _DBNull_rd_id = false;
private bool _isAssignment_rd_index = false;
private bool _DBNull_rd_index = false;
private bool _isAssignment_rd_rid = false;
private bool _DBNull_rd_rid = false;
private bool _isAssignment_rd_lid = false;
private bool _DBNull_rd_lid = false;
private bool _isAssignment_rd_state = false;
private bool _DBNull_rd_state = false;
private bool _isAssignment_rd_why = false;
private bool _DBNull_rd_why = false;
private bool _isAssignment_rd_cdate = false;
private bool _DBNull_rd_cdate = false;
private bool _isAssignment_rd_udate = false;
private bool _DBNull_rd_udate = false;
}

}
