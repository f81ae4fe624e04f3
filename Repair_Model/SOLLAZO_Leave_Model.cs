/*
 * Data model for one SOLLAZO_Leave row that tracks changes per column. Each column has a backing
 * field and two flags. Setting the value property marks the column assigned and not NULL, setting
 * its DBNull_ property to true marks it assigned and NULL, and its IsAssignment_ property can be
 * read or reset directly. With these flags, code reading the model can tell an untouched column
 * from one set to a value or to NULL. Plain defaults such as Guid.Empty, 0 or DateTime.MinValue
 * cannot show this.
 */
using System;
namespace Repair_Model
{
    /// <summary>
    /// 表SOLLAZO_Leave（请假）:Model
    /// </summary>	
    public class SOLLAZO_Leave_Model
    {
        /// <summary>
        /// 主键
        /// </summary>
        private Guid _le_id;
        /// <summary>
        /// Setting the key always clears the NULL flag and marks it assigned, so whichever of le_id
        /// and DBNull_le_id was set last decides the state.
        /// </summary>
        public Guid le_id
        {
            set 
            {
                _le_id=value;    
                _isAssignment_le_id=true;    
                _DBNull_le_id=false;       
            }
            get
            {
                return _le_id;
            }
        }
        /// <summary>
        /// False on a new instance. Either setter turns it on, and only IsAssignment_le_id can turn
        /// it off again.
        /// </summary>
        private bool _isAssignment_le_id=false;
        private bool _DBNull_le_id=false;
        /// <summary>
        /// One-way switch: only true may be assigned, and false throws System.Exception. To leave
        /// the NULL state, assign le_id, which resets this flag.
        /// </summary>
        public bool DBNull_le_id
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_id=true;				
                    // NULL counts as an assignment, so a column set to NULL is flagged like any
                    // other assigned column.
                    _isAssignment_le_id=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_id 不允许设置 false,如需取消NULL赋值 您可以赋值le_id!");
                }
            }
            get
            {
                return _DBNull_le_id;
            }
        }
        /// <summary>
        /// A plain read-write flag. Setting it to false leaves _DBNull_le_id untouched, so
        /// DBNull_le_id can read true while IsAssignment_le_id is false.
        /// </summary>
        public bool IsAssignment_le_id
        {
            set 
            {
                _isAssignment_le_id=value;    
            }
            get
            {
                return _isAssignment_le_id;
            }
        }		
        /// <summary>
        /// 请假标题
        /// </summary>
        private string _le_title;
        /// <summary>
        /// Assigning null here still sets the NULL flag to false, so a null string and an explicit
        /// NULL through DBNull_le_title are recorded differently.
        /// </summary>
        public string le_title
        {
            set 
            {
                _le_title=value;    
                _isAssignment_le_title=true;    
                _DBNull_le_title=false;       
            }
            get
            {
                return _le_title;
            }
        }
        private bool _isAssignment_le_title=false;
        private bool _DBNull_le_title=false;
        /// <summary>
        /// Example: on a new model, DBNull_le_title = true makes both flags true while le_title
        /// stays null. A later le_title = "x" clears the NULL flag and keeps the column assigned.
        /// </summary>
        public bool DBNull_le_title
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_title=true;				
                    _isAssignment_le_title=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_title 不允许设置 false,如需取消NULL赋值 您可以赋值le_title!");
                }
            }
            get
            {
                return _DBNull_le_title;
            }
        }
        /// <summary>
        /// Resetting this to false does not clear _le_title; the stored text stays readable through
        /// le_title.
        /// </summary>
        public bool IsAssignment_le_title
        {
            set 
            {
                _isAssignment_le_title=value;    
            }
            get
            {
                return _isAssignment_le_title;
            }
        }		
        /// <summary>
        /// 请假人（用户ID）
        /// </summary>
        private Guid _le_uid;
        /// <summary>
        /// Reading le_uid before any assignment returns Guid.Empty; IsAssignment_le_uid tells that
        /// apart from a stored value.
        /// </summary>
        public Guid le_uid
        {
            set 
            {
                _le_uid=value;    
                _isAssignment_le_uid=true;    
                _DBNull_le_uid=false;       
            }
            get
            {
                return _le_uid;
            }
        }
        private bool _isAssignment_le_uid=false;
        private bool _DBNull_le_uid=false;
        /// <summary>
        /// Same one-way rule as the other DBNull_ properties: true marks the column NULL and
        /// assigned, and false throws.
        /// </summary>
        public bool DBNull_le_uid
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_uid=true;				
                    _isAssignment_le_uid=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_uid 不允许设置 false,如需取消NULL赋值 您可以赋值le_uid!");
                }
            }
            get
            {
                return _DBNull_le_uid;
            }
        }
        public bool IsAssignment_le_uid
        {
            set 
            {
                _isAssignment_le_uid=value;    
            }
            get
            {
                return _isAssignment_le_uid;
            }
        }		
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _le_phone;
        /// <summary>
        /// Any string, including an empty one, is stored as given, with no length or format check.
        /// </summary>
        public string le_phone
        {
            set 
            {
                _le_phone=value;    
                _isAssignment_le_phone=true;    
                _DBNull_le_phone=false;       
            }
            get
            {
                return _le_phone;
            }
        }
        private bool _isAssignment_le_phone=false;
        private bool _DBNull_le_phone=false;
        /// <summary>
        /// Assigning false throws even when the flag is already false, so code that copies flags
        /// between models must skip false values.
        /// </summary>
        public bool DBNull_le_phone
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_phone=true;				
                    _isAssignment_le_phone=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_phone 不允许设置 false,如需取消NULL赋值 您可以赋值le_phone!");
                }
            }
            get
            {
                return _DBNull_le_phone;
            }
        }
        public bool IsAssignment_le_phone
        {
            set 
            {
                _isAssignment_le_phone=value;    
            }
            get
            {
                return _isAssignment_le_phone;
            }
        }		
        /// <summary>
        /// 姓名
        /// </summary>
        private string _le_name;
        /// <summary>
        /// Same pattern as le_title: the setter marks the column assigned and not NULL in one step.
        /// </summary>
        public string le_name
        {
            set 
            {
                _le_name=value;    
                _isAssignment_le_name=true;    
                _DBNull_le_name=false;       
            }
            get
            {
                return _le_name;
            }
        }
        private bool _isAssignment_le_name=false;
        private bool _DBNull_le_name=false;
        public bool DBNull_le_name
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_name=true;				
                    _isAssignment_le_name=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_name 不允许设置 false,如需取消NULL赋值 您可以赋值le_name!");
                }
            }
            get
            {
                return _DBNull_le_name;
            }
        }
        /// <summary>
        /// Setting this to true without a value marks the column assigned while le_name is still
        /// null and the NULL flag is false.
        /// </summary>
        public bool IsAssignment_le_name
        {
            set 
            {
                _isAssignment_le_name=value;    
            }
            get
            {
                return _isAssignment_le_name;
            }
        }		
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _le_time1;
        /// <summary>
        /// An unassigned DateTime field reads as DateTime.MinValue, and the value is stored without
        /// any time-zone conversion.
        /// </summary>
        public DateTime le_time1
        {
            set 
            {
                _le_time1=value;    
                _isAssignment_le_time1=true;    
                _DBNull_le_time1=false;       
            }
            get
            {
                return _le_time1;
            }
        }
        private bool _isAssignment_le_time1=false;
        private bool _DBNull_le_time1=false;
        /// <summary>
        /// Setting true after a start time was assigned keeps that DateTime in _le_time1 but flags
        /// the column as NULL. Readers must check this flag before using le_time1.
        /// </summary>
        public bool DBNull_le_time1
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_time1=true;				
                    _isAssignment_le_time1=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_time1 不允许设置 false,如需取消NULL赋值 您可以赋值le_time1!");
                }
            }
            get
            {
                return _DBNull_le_time1;
            }
        }
        public bool IsAssignment_le_time1
        {
            set 
            {
                _isAssignment_le_time1=value;    
            }
            get
            {
                return _isAssignment_le_time1;
            }
        }		
        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _le_time2;
        /// <summary>
        /// Nothing here compares le_time2 with le_time1, so an end before the start is accepted.
        /// </summary>
        public DateTime le_time2
        {
            set 
            {
                _le_time2=value;    
                _isAssignment_le_time2=true;    
                _DBNull_le_time2=false;       
            }
            get
            {
                return _le_time2;
            }
        }
        private bool _isAssignment_le_time2=false;
        private bool _DBNull_le_time2=false;
        /// <summary>
        /// As with le_time1, a NULL flag here does not reset _le_time2.
        /// </summary>
        public bool DBNull_le_time2
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_time2=true;				
                    _isAssignment_le_time2=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_time2 不允许设置 false,如需取消NULL赋值 您可以赋值le_time2!");
                }
            }
            get
            {
                return _DBNull_le_time2;
            }
        }
        public bool IsAssignment_le_time2
        {
            set 
            {
                _isAssignment_le_time2=value;    
            }
            get
            {
                return _isAssignment_le_time2;
            }
        }		
        /// <summary>
        /// 备注
        /// </summary>
        private string _le_remark;
        /// <summary>
        /// Free text stored as given; set DBNull_le_remark to true to record NULL instead.
        /// </summary>
        public string le_remark
        {
            set 
            {
                _le_remark=value;    
                _isAssignment_le_remark=true;    
                _DBNull_le_remark=false;       
            }
            get
            {
                return _le_remark;
            }
        }
        private bool _isAssignment_le_remark=false;
        private bool _DBNull_le_remark=false;
        public bool DBNull_le_remark
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_remark=true;				
                    _isAssignment_le_remark=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_remark 不允许设置 false,如需取消NULL赋值 您可以赋值le_remark!");
                }
            }
            get
            {
                return _DBNull_le_remark;
            }
        }
        public bool IsAssignment_le_remark
        {
            set 
            {
                _isAssignment_le_remark=value;    
            }
            get
            {
                return _isAssignment_le_remark;
            }
        }		
        /// <summary>
        /// 序号
        /// </summary>
        private int _le_index;
        /// <summary>
        /// An unset index reads as 0, which looks like a real value; check IsAssignment_le_index or
        /// DBNull_le_index.
        /// </summary>
        public int le_index
        {
            set 
            {
                _le_index=value;    
                _isAssignment_le_index=true;    
                _DBNull_le_index=false;       
            }
            get
            {
                return _le_index;
            }
        }
        private bool _isAssignment_le_index=false;
        private bool _DBNull_le_index=false;
        /// <summary>
        /// DBNull_le_index = true leaves _le_index as it was. The int value and the NULL flag are
        /// independent, so the flag decides whether the number means anything.
        /// </summary>
        public bool DBNull_le_index
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_index=true;				
                    _isAssignment_le_index=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_index 不允许设置 false,如需取消NULL赋值 您可以赋值le_index!");
                }
            }
            get
            {
                return _DBNull_le_index;
            }
        }
        public bool IsAssignment_le_index
        {
            set 
            {
                _isAssignment_le_index=value;    
            }
            get
            {
                return _isAssignment_le_index;
            }
        }		
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _le_cdate;
        /// <summary>
        /// No timestamp is filled in here. le_cdate stays DateTime.MinValue and unassigned until a
        /// caller sets it.
        /// </summary>
        public DateTime le_cdate
        {
            set 
            {
                _le_cdate=value;    
                _isAssignment_le_cdate=true;    
                _DBNull_le_cdate=false;       
            }
            get
            {
                return _le_cdate;
            }
        }
        private bool _isAssignment_le_cdate=false;
        private bool _DBNull_le_cdate=false;
        public bool DBNull_le_cdate
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_cdate=true;				
                    _isAssignment_le_cdate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值le_cdate!");
                }
            }
            get
            {
                return _DBNull_le_cdate;
            }
        }
        public bool IsAssignment_le_cdate
        {
            set 
            {
                _isAssignment_le_cdate=value;    
            }
            get
            {
                return _isAssignment_le_cdate;
            }
        }		
        /// <summary>
        /// 更改时间
        /// </summary>
        private DateTime _le_udate;
        /// <summary>
        /// Like le_cdate, the update time is only what a caller assigns; later changes to other
        /// columns do not touch it.
        /// </summary>
        public DateTime le_udate
        {
            set 
            {
                _le_udate=value;    
                _isAssignment_le_udate=true;    
                _DBNull_le_udate=false;       
            }
            get
            {
                return _le_udate;
            }
        }
        private bool _isAssignment_le_udate=false;
        private bool _DBNull_le_udate=false;
        public bool DBNull_le_udate
        {
            set 
            {
                if (value)
                {
                    _DBNull_le_udate=true;				
                    _isAssignment_le_udate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_le_udate 不允许设置 false,如需取消NULL赋值 您可以赋值le_udate!");
                }
            }
            get
            {
                return _DBNull_le_udate;
            }
        }
        /// <summary>
        /// Setting IsAssignment_le_udate to false leaves the value in _le_udate unchanged, and a
        /// later read of le_udate still returns it.
        /// </summary>
        public bool IsAssignment_le_udate
        {
            set 
            {
                _isAssignment_le_udate=value;    
            }
            get
            {
                return _isAssignment_le_udate;
            }
        }		
    }
}
