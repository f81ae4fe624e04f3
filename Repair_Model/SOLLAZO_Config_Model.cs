/*
 * Holds one record's values for an id, an index, a title, a content text and two timestamps, and
 * tracks two flags for each value: whether it has been assigned and whether it is to be treated as
 * NULL. Writing a value property marks it assigned and clears its NULL flag. Writing true to the
 * matching DBNull_ property marks it both NULL and assigned, and leaves the stored value as it
 * was. The IsAssignment_ properties read and write the assigned flag directly, and the nested
 * class _ supplies a name constant.
 */
using System;
namespace Repair_Model
{
    /// <summary>
    /// 表N25175_Config:Model
    /// </summary>	
    public class SOLLAZO_Config_Model
    {
        /// <summary>
        /// Stays Guid.Empty until cg_id is written, and an assigned Guid.Empty reads the same, so
        /// only IsAssignment_cg_id can tell the two apart.
        /// </summary>
        private Guid _cg_id;
        public Guid cg_id
        {
            set 
            {
                // The three writes are independent, so their order does not matter. Together they
                // put the field in the assigned, not NULL state, even if DBNull_cg_id = true had
                // marked it NULL earlier.
                _cg_id=value;    
                _isAssignment_cg_id=true;    
                _DBNull_cg_id=false;       
            }
            get
            {
                return _cg_id;
            }
        }
        /// <summary>
        /// Both flags start false, so a new object reports every field as neither assigned nor
        /// NULL.
        /// </summary>
        private bool _isAssignment_cg_id=false;
        private bool _DBNull_cg_id=false;
        public bool DBNull_cg_id
        {
            set 
            {
                // Only true is accepted. It marks the field NULL and assigned but leaves _cg_id
                // holding its old value, so cg_id still returns that Guid.
                if (value)
                {
                    _DBNull_cg_id=true;				
                    _isAssignment_cg_id=true;
                }
                else
                {
                    // Refuses false, and the message tells the caller to clear the NULL state by
                    // assigning cg_id instead. Neither flag changes when this throws.
                    throw new System.Exception("_DBNull_cg_id 不允许设置 false,如需取消NULL赋值 您可以赋值cg_id!");
                }
            }
            get
            {
                return _DBNull_cg_id;
            }
        }
        public bool IsAssignment_cg_id
        {
            set 
            {
                // Writes this flag alone. Setting false here does not reset _DBNull_cg_id, so a
                // field can report NULL while it reports not assigned.
                _isAssignment_cg_id=value;    
            }
            get
            {
                return _isAssignment_cg_id;
            }
        }		
        /// <summary>
        /// 序号
        /// </summary>
        private int _cg_index;
        /// <summary>
        /// Worked example: cg_index = 5 gives IsAssignment_cg_index true and DBNull_cg_index false.
        /// DBNull_cg_index = true then leaves cg_index returning 5 with both flags true. A later
        /// cg_index = 7 clears the NULL flag again.
        /// </summary>
        public int cg_index
        {
            set 
            {
                _cg_index=value;    
                _isAssignment_cg_index=true;    
                _DBNull_cg_index=false;       
            }
            get
            {
                return _cg_index;
            }
        }
        private bool _isAssignment_cg_index=false;
        private bool _DBNull_cg_index=false;
        public bool DBNull_cg_index
        {
            set 
            {
                if (value)
                {
                    _DBNull_cg_index=true;				
                    _isAssignment_cg_index=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_cg_index 不允许设置 false,如需取消NULL赋值 您可以赋值cg_index!");
                }
            }
            get
            {
                return _DBNull_cg_index;
            }
        }
        public bool IsAssignment_cg_index
        {
            set 
            {
                _isAssignment_cg_index=value;    
            }
            get
            {
                return _isAssignment_cg_index;
            }
        }		
        /// <summary>
        /// 标题
        /// </summary>
        private string _cg_title;
        /// <summary>
        /// Assigning null through this setter still counts as an assignment and clears the NULL
        /// flag, so a C# null here is tracked apart from DBNull_cg_title.
        /// </summary>
        public string cg_title
        {
            set 
            {
                _cg_title=value;    
                _isAssignment_cg_title=true;    
                _DBNull_cg_title=false;       
            }
            get
            {
                return _cg_title;
            }
        }
        private bool _isAssignment_cg_title=false;
        private bool _DBNull_cg_title=false;
        public bool DBNull_cg_title
        {
            set 
            {
                if (value)
                {
                    _DBNull_cg_title=true;				
                    _isAssignment_cg_title=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_cg_title 不允许设置 false,如需取消NULL赋值 您可以赋值cg_title!");
                }
            }
            get
            {
                return _DBNull_cg_title;
            }
        }
        public bool IsAssignment_cg_title
        {
            set 
            {
                _isAssignment_cg_title=value;    
            }
            get
            {
                return _isAssignment_cg_title;
            }
        }		
        /// <summary>
        /// 内容
        /// </summary>
        private string _cg_content;
        /// <summary>
        /// No length or content check is made. Any string, including an empty one, is stored as
        /// given and marked assigned.
        /// </summary>
        public string cg_content
        {
            set 
            {
                _cg_content=value;    
                _isAssignment_cg_content=true;    
                _DBNull_cg_content=false;       
            }
            get
            {
                return _cg_content;
            }
        }
        private bool _isAssignment_cg_content=false;
        private bool _DBNull_cg_content=false;
        public bool DBNull_cg_content
        {
            set 
            {
                if (value)
                {
                    _DBNull_cg_content=true;				
                    _isAssignment_cg_content=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_cg_content 不允许设置 false,如需取消NULL赋值 您可以赋值cg_content!");
                }
            }
            get
            {
                return _DBNull_cg_content;
            }
        }
        public bool IsAssignment_cg_content
        {
            set 
            {
                _isAssignment_cg_content=value;    
            }
            get
            {
                return _isAssignment_cg_content;
            }
        }		
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _cg_cdate;
        /// <summary>
        /// Returns DateTime.MinValue, the type's default, until it is written. Nothing in the class
        /// sets it to the current time.
        /// </summary>
        public DateTime cg_cdate
        {
            set 
            {
                _cg_cdate=value;    
                _isAssignment_cg_cdate=true;    
                _DBNull_cg_cdate=false;       
            }
            get
            {
                return _cg_cdate;
            }
        }
        private bool _isAssignment_cg_cdate=false;
        private bool _DBNull_cg_cdate=false;
        public bool DBNull_cg_cdate
        {
            set 
            {
                if (value)
                {
                    _DBNull_cg_cdate=true;				
                    _isAssignment_cg_cdate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_cg_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值cg_cdate!");
                }
            }
            get
            {
                return _DBNull_cg_cdate;
            }
        }
        public bool IsAssignment_cg_cdate
        {
            set 
            {
                _isAssignment_cg_cdate=value;    
            }
            get
            {
                return _isAssignment_cg_cdate;
            }
        }		
        /// <summary>
        /// 更改时间
        /// </summary>
        private DateTime _cg_udate;
        /// <summary>
        /// No ordering between the two timestamps is enforced, so cg_udate may hold an earlier time
        /// than cg_cdate.
        /// </summary>
        public DateTime cg_udate
        {
            set 
            {
                _cg_udate=value;    
                _isAssignment_cg_udate=true;    
                _DBNull_cg_udate=false;       
            }
            get
            {
                return _cg_udate;
            }
        }
        private bool _isAssignment_cg_udate=false;
        private bool _DBNull_cg_udate=false;
        public bool DBNull_cg_udate
        {
            set 
            {
                if (value)
                {
                    _DBNull_cg_udate=true;				
                    _isAssignment_cg_udate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_cg_udate 不允许设置 false,如需取消NULL赋值 您可以赋值cg_udate!");
                }
            }
            get
            {
                return _DBNull_cg_udate;
            }
        }
        public bool IsAssignment_cg_udate
        {
            set 
            {
                _isAssignment_cg_udate=value;    
            }
            get
            {
                return _isAssignment_cg_udate;
            }
        }		
        /// <summary>
        /// 字段名
        /// </summary>
        public class _
        {
            /// <summary>
            /// The constant's text equals the property name, so callers can refer to the cg_id name
            /// through a compile-checked member instead of repeating the string.
            /// </summary>
            public const string cg_id = "cg_id";
        }
    }
}
