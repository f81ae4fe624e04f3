/*
 * Holds one cost entry: an id, a linked id c_rid, an index, a numeric class code, an amount, a
 * short and a long text, and creation and change times. Each value has an assigned flag and a NULL
 * flag, and its setters keep the two in step. Writing the value sets assigned and clears NULL,
 * writing true to DBNull_ sets both flags, and writing false to DBNull_ throws. No member checks
 * ranges or links between values; the object only records what a caller put into it.
 */
using System;
namespace Repair_Model
{
    /// <summary>
    /// 表N25175_Cost:Model
    /// </summary>	
    public class SOLLAZO_Cost_Model
    {
        /// <summary>
        /// Reads Guid.Empty until c_id is written. Guid.Empty is also a legal assignment, so only
        /// IsAssignment_c_id tells the two cases apart.
        /// </summary>
        private Guid _c_id;
        public Guid c_id
        {
            set 
            {
                _c_id=value;    
                _isAssignment_c_id=true;    
                _DBNull_c_id=false;       
            }
            get
            {
                return _c_id;
            }
        }
        /// <summary>
        /// Through the value and DBNull_ setters, the two flags give three states: untouched (both
        /// false), assigned a value (assigned true, NULL false) and assigned NULL (both true).
        /// IsAssignment_c_id can also be cleared directly, which gives a fourth combination.
        /// </summary>
        private bool _isAssignment_c_id=false;
        private bool _DBNull_c_id=false;
        public bool DBNull_c_id
        {
            set 
            {
                // True sets the NULL mark and the assigned mark together, so a field marked NULL
                // reads as assigned unless IsAssignment_c_id is later written directly.
                if (value)
                {
                    _DBNull_c_id=true;				
                    _isAssignment_c_id=true;
                }
                else
                {
                    // Because of this throw, the only way back from NULL is to write c_id, whose
                    // setter clears _DBNull_c_id.
                    throw new System.Exception("_DBNull_c_id 不允许设置 false,如需取消NULL赋值 您可以赋值c_id!");
                }
            }
            get
            {
                return _DBNull_c_id;
            }
        }
        public bool IsAssignment_c_id
        {
            set 
            {
                _isAssignment_c_id=value;    
            }
            get
            {
                return _isAssignment_c_id;
            }
        }		
        /// <summary>
        /// rid
        /// </summary>
        private Guid _c_rid;
        /// <summary>
        /// Holds whatever Guid the caller supplies. Nothing here checks that it matches another
        /// record's id.
        /// </summary>
        public Guid c_rid
        {
            set 
            {
                _c_rid=value;    
                _isAssignment_c_rid=true;    
                _DBNull_c_rid=false;       
            }
            get
            {
                return _c_rid;
            }
        }
        private bool _isAssignment_c_rid=false;
        private bool _DBNull_c_rid=false;
        public bool DBNull_c_rid
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_rid=true;				
                    _isAssignment_c_rid=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_rid 不允许设置 false,如需取消NULL赋值 您可以赋值c_rid!");
                }
            }
            get
            {
                return _DBNull_c_rid;
            }
        }
        public bool IsAssignment_c_rid
        {
            set 
            {
                _isAssignment_c_rid=value;    
            }
            get
            {
                return _isAssignment_c_rid;
            }
        }		
        /// <summary>
        /// 序号
        /// </summary>
        private int _c_index;
        /// <summary>
        /// Any int is accepted, including negative values or an index already used by another
        /// object. Nothing compares it with other entries.
        /// </summary>
        public int c_index
        {
            set 
            {
                _c_index=value;    
                _isAssignment_c_index=true;    
                _DBNull_c_index=false;       
            }
            get
            {
                return _c_index;
            }
        }
        private bool _isAssignment_c_index=false;
        private bool _DBNull_c_index=false;
        public bool DBNull_c_index
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_index=true;				
                    _isAssignment_c_index=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_index 不允许设置 false,如需取消NULL赋值 您可以赋值c_index!");
                }
            }
            get
            {
                return _DBNull_c_index;
            }
        }
        public bool IsAssignment_c_index
        {
            set 
            {
                _isAssignment_c_index=value;    
            }
            get
            {
                return _isAssignment_c_index;
            }
        }		
        /// <summary>
        /// 分类:1.人工费；2.材料费；3.设备费；4.半成品；5.其他费用
        /// </summary>
        private int _c_class;
        /// <summary>
        /// Any int is stored. The setter does not check the value against the five codes in the
        /// comment above, so 0 or 7 is kept and marked assigned just like 1 to 5. A new object also
        /// reads 0 here, which is outside those codes.
        /// </summary>
        public int c_class
        {
            set 
            {
                _c_class=value;    
                _isAssignment_c_class=true;    
                _DBNull_c_class=false;       
            }
            get
            {
                return _c_class;
            }
        }
        private bool _isAssignment_c_class=false;
        private bool _DBNull_c_class=false;
        public bool DBNull_c_class
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_class=true;				
                    _isAssignment_c_class=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_class 不允许设置 false,如需取消NULL赋值 您可以赋值c_class!");
                }
            }
            get
            {
                return _DBNull_c_class;
            }
        }
        public bool IsAssignment_c_class
        {
            set 
            {
                _isAssignment_c_class=value;    
            }
            get
            {
                return _isAssignment_c_class;
            }
        }		
        /// <summary>
        /// 金额
        /// </summary>
        private decimal _c_amounts;
        /// <summary>
        /// The decimal is kept exactly as given, with no rounding or sign check: 12.50m is stored
        /// as 12.50, and -3m is accepted. A new object reads 0, so check IsAssignment_c_amounts to
        /// tell "no amount" from a zero amount.
        /// </summary>
        public decimal c_amounts
        {
            set 
            {
                _c_amounts=value;    
                _isAssignment_c_amounts=true;    
                _DBNull_c_amounts=false;       
            }
            get
            {
                return _c_amounts;
            }
        }
        private bool _isAssignment_c_amounts=false;
        private bool _DBNull_c_amounts=false;
        public bool DBNull_c_amounts
        {
            set 
            {
                if (value)
                {
                    // Marking the amount NULL does not zero it. After c_amounts = 12.50m and then
                    // DBNull_c_amounts = true, c_amounts still returns 12.50 while
                    // DBNull_c_amounts is true.
                    _DBNull_c_amounts=true;				
                    _isAssignment_c_amounts=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_amounts 不允许设置 false,如需取消NULL赋值 您可以赋值c_amounts!");
                }
            }
            get
            {
                return _DBNull_c_amounts;
            }
        }
        public bool IsAssignment_c_amounts
        {
            set 
            {
                // Clearing this after c_amounts = 12.50m leaves 12.50 and the NULL flag in place.
                // Only what IsAssignment_c_amounts reports changes.
                _isAssignment_c_amounts=value;    
            }
            get
            {
                return _isAssignment_c_amounts;
            }
        }		
        /// <summary>
        /// 简要说明
        /// </summary>
        private string _c_info;
        /// <summary>
        /// The short and the long description are separate members with their own flags, so setting
        /// one never changes the other's state.
        /// </summary>
        public string c_info
        {
            set 
            {
                _c_info=value;    
                _isAssignment_c_info=true;    
                _DBNull_c_info=false;       
            }
            get
            {
                return _c_info;
            }
        }
        private bool _isAssignment_c_info=false;
        private bool _DBNull_c_info=false;
        public bool DBNull_c_info
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_info=true;				
                    _isAssignment_c_info=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_info 不允许设置 false,如需取消NULL赋值 您可以赋值c_info!");
                }
            }
            get
            {
                return _DBNull_c_info;
            }
        }
        public bool IsAssignment_c_info
        {
            set 
            {
                _isAssignment_c_info=value;    
            }
            get
            {
                return _isAssignment_c_info;
            }
        }		
        /// <summary>
        /// 详细说明
        /// </summary>
        private string _c_details;
        /// <summary>
        /// Assigning a null string here still sets the assigned flag and clears the NULL flag, so
        /// DBNull_c_details stays false after c_details = null.
        /// </summary>
        public string c_details
        {
            set 
            {
                _c_details=value;    
                _isAssignment_c_details=true;    
                _DBNull_c_details=false;       
            }
            get
            {
                return _c_details;
            }
        }
        private bool _isAssignment_c_details=false;
        private bool _DBNull_c_details=false;
        public bool DBNull_c_details
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_details=true;				
                    _isAssignment_c_details=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_details 不允许设置 false,如需取消NULL赋值 您可以赋值c_details!");
                }
            }
            get
            {
                return _DBNull_c_details;
            }
        }
        public bool IsAssignment_c_details
        {
            set 
            {
                _isAssignment_c_details=value;    
            }
            get
            {
                return _isAssignment_c_details;
            }
        }		
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _c_cdate;
        /// <summary>
        /// Reads DateTime.MinValue until assigned. Neither timestamp is filled in automatically.
        /// </summary>
        public DateTime c_cdate
        {
            set 
            {
                _c_cdate=value;    
                _isAssignment_c_cdate=true;    
                _DBNull_c_cdate=false;       
            }
            get
            {
                return _c_cdate;
            }
        }
        private bool _isAssignment_c_cdate=false;
        private bool _DBNull_c_cdate=false;
        public bool DBNull_c_cdate
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_cdate=true;				
                    _isAssignment_c_cdate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值c_cdate!");
                }
            }
            get
            {
                return _DBNull_c_cdate;
            }
        }
        public bool IsAssignment_c_cdate
        {
            set 
            {
                _isAssignment_c_cdate=value;    
            }
            get
            {
                return _isAssignment_c_cdate;
            }
        }		
        /// <summary>
        /// 更改时间
        /// </summary>
        private DateTime _c_udate;
        /// <summary>
        /// Writing c_udate also clears an earlier NULL mark on it. After DBNull_c_udate = true
        /// followed by c_udate = someTime, DBNull_c_udate reads false.
        /// </summary>
        public DateTime c_udate
        {
            set 
            {
                _c_udate=value;    
                _isAssignment_c_udate=true;    
                _DBNull_c_udate=false;       
            }
            get
            {
                return _c_udate;
            }
        }
        private bool _isAssignment_c_udate=false;
        private bool _DBNull_c_udate=false;
        public bool DBNull_c_udate
        {
            set 
            {
                if (value)
                {
                    _DBNull_c_udate=true;				
                    _isAssignment_c_udate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_c_udate 不允许设置 false,如需取消NULL赋值 您可以赋值c_udate!");
                }
            }
            get
            {
                return _DBNull_c_udate;
            }
        }
        public bool IsAssignment_c_udate
        {
            set 
            {
                _isAssignment_c_udate=value;    
            }
            get
            {
                return _isAssignment_c_udate;
            }
        }		
    }
}
