/*
 * Holds one person's record: id, index, staff number, name, account, password, sex, start date,
 * phone, identity number, address, email, specialty, note, and creation and change times. Each
 * value has its own pair of flags, assigned and NULL, and every pair follows the same rules. A
 * value write marks it assigned and not NULL. Setting DBNull_ to true marks it NULL and assigned
 * without touching the stored value, setting DBNull_ to false throws, and IsAssignment_ writes the
 * assigned flag alone. No member reads another, so they can be set in any order.
 */
using System;
namespace Repair_Model
{
    /// <summary>
    /// 表N25175_Leader:Model
    /// </summary>	
    public class SOLLAZO_Leader_Model
    {
        /// <summary>
        /// Reads Guid.Empty until written. An assigned Guid.Empty and an untouched field look the
        /// same here, and only IsAssignment_l_id separates them.
        /// </summary>
        private Guid _l_id;
        public Guid l_id
        {
            set 
            {
                _l_id=value;    
                _isAssignment_l_id=true;    
                _DBNull_l_id=false;       
            }
            get
            {
                return _l_id;
            }
        }
        /// <summary>
        /// Both flags start false, so a newly built object reports no field as assigned and none as
        /// NULL.
        /// </summary>
        private bool _isAssignment_l_id=false;
        private bool _DBNull_l_id=false;
        public bool DBNull_l_id
        {
            set 
            {
                if (value)
                {
                    // True sets NULL and assigned together and leaves _l_id unchanged, so l_id
                    // then still returns the earlier Guid, or Guid.Empty if none was written.
                    _DBNull_l_id=true;				
                    _isAssignment_l_id=true;
                }
                else
                {
                    // This setter cannot undo a NULL mark. The message points the caller to
                    // assigning l_id, whose setter clears the mark.
                    throw new System.Exception("_DBNull_l_id 不允许设置 false,如需取消NULL赋值 您可以赋值l_id!");
                }
            }
            get
            {
                return _DBNull_l_id;
            }
        }
        public bool IsAssignment_l_id
        {
            set 
            {
                _isAssignment_l_id=value;    
            }
            get
            {
                return _isAssignment_l_id;
            }
        }		
        /// <summary>
        /// 序号
        /// </summary>
        private int _l_index;
        /// <summary>
        /// No range or uniqueness rule applies: any int, including 0 and negative values, is stored
        /// and flagged as assigned.
        /// </summary>
        public int l_index
        {
            set 
            {
                _l_index=value;    
                _isAssignment_l_index=true;    
                _DBNull_l_index=false;       
            }
            get
            {
                return _l_index;
            }
        }
        private bool _isAssignment_l_index=false;
        private bool _DBNull_l_index=false;
        public bool DBNull_l_index
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_index=true;				
                    _isAssignment_l_index=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_index 不允许设置 false,如需取消NULL赋值 您可以赋值l_index!");
                }
            }
            get
            {
                return _DBNull_l_index;
            }
        }
        public bool IsAssignment_l_index
        {
            set 
            {
                _isAssignment_l_index=value;    
            }
            get
            {
                return _isAssignment_l_index;
            }
        }		
        /// <summary>
        /// 工号
        /// </summary>
        private string _l_number;
        /// <summary>
        /// The staff number is kept as a string, so leading zeros survive: "007" stays "007" and
        /// does not become 7.
        /// </summary>
        public string l_number
        {
            set 
            {
                _l_number=value;    
                _isAssignment_l_number=true;    
                _DBNull_l_number=false;       
            }
            get
            {
                return _l_number;
            }
        }
        private bool _isAssignment_l_number=false;
        private bool _DBNull_l_number=false;
        public bool DBNull_l_number
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_number=true;				
                    _isAssignment_l_number=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_number 不允许设置 false,如需取消NULL赋值 您可以赋值l_number!");
                }
            }
            get
            {
                // Returns the NULL flag only. l_number holds a usable value when
                // IsAssignment_l_number is true and this is false.
                return _DBNull_l_number;
            }
        }
        public bool IsAssignment_l_number
        {
            set 
            {
                _isAssignment_l_number=value;    
            }
            get
            {
                return _isAssignment_l_number;
            }
        }		
        /// <summary>
        /// 姓名
        /// </summary>
        private string _l_name;
        /// <summary>
        /// Each string member, this name included, keeps its own flags. Setting l_name has no
        /// effect on l_user, l_number or any other member.
        /// </summary>
        public string l_name
        {
            set 
            {
                _l_name=value;    
                _isAssignment_l_name=true;    
                _DBNull_l_name=false;       
            }
            get
            {
                return _l_name;
            }
        }
        private bool _isAssignment_l_name=false;
        private bool _DBNull_l_name=false;
        public bool DBNull_l_name
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_name=true;				
                    _isAssignment_l_name=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_name 不允许设置 false,如需取消NULL赋值 您可以赋值l_name!");
                }
            }
            get
            {
                return _DBNull_l_name;
            }
        }
        public bool IsAssignment_l_name
        {
            set 
            {
                _isAssignment_l_name=value;    
            }
            get
            {
                return _isAssignment_l_name;
            }
        }		
        /// <summary>
        /// 账户
        /// </summary>
        private string _l_user;
        /// <summary>
        /// Any string is accepted as the account, including an empty string or null. Nothing here
        /// checks it against other records.
        /// </summary>
        public string l_user
        {
            set 
            {
                _l_user=value;    
                _isAssignment_l_user=true;    
                _DBNull_l_user=false;       
            }
            get
            {
                return _l_user;
            }
        }
        private bool _isAssignment_l_user=false;
        private bool _DBNull_l_user=false;
        public bool DBNull_l_user
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_user=true;				
                    _isAssignment_l_user=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_user 不允许设置 false,如需取消NULL赋值 您可以赋值l_user!");
                }
            }
            get
            {
                return _DBNull_l_user;
            }
        }
        public bool IsAssignment_l_user
        {
            set 
            {
                // Writable both ways, unlike DBNull_l_user. Writing true with no value marks the
                // field assigned while l_user still returns null.
                _isAssignment_l_user=value;    
            }
            get
            {
                return _isAssignment_l_user;
            }
        }		
        /// <summary>
        /// 密码
        /// </summary>
        private string _l_pass;
        /// <summary>
        /// Stored and returned exactly as given, like every other string member. The class applies
        /// no transformation to it.
        /// </summary>
        public string l_pass
        {
            set 
            {
                _l_pass=value;    
                _isAssignment_l_pass=true;    
                // The NULL mark is cleared on every write, even when the same text is written
                // again.
                _DBNull_l_pass=false;       
            }
            get
            {
                return _l_pass;
            }
        }
        private bool _isAssignment_l_pass=false;
        private bool _DBNull_l_pass=false;
        public bool DBNull_l_pass
        {
            set 
            {
                if (value)
                {
                    // Marking this NULL keeps the previous text in _l_pass, so l_pass still
                    // returns it after DBNull_l_pass = true.
                    _DBNull_l_pass=true;				
                    _isAssignment_l_pass=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_pass 不允许设置 false,如需取消NULL赋值 您可以赋值l_pass!");
                }
            }
            get
            {
                return _DBNull_l_pass;
            }
        }
        public bool IsAssignment_l_pass
        {
            set 
            {
                _isAssignment_l_pass=value;    
            }
            get
            {
                return _isAssignment_l_pass;
            }
        }		
        /// <summary>
        /// 性别
        /// </summary>
        private string _l_sex;
        /// <summary>
        /// A free-form string; no fixed set of values is enforced.
        /// </summary>
        public string l_sex
        {
            set 
            {
                _l_sex=value;    
                _isAssignment_l_sex=true;    
                _DBNull_l_sex=false;       
            }
            get
            {
                return _l_sex;
            }
        }
        private bool _isAssignment_l_sex=false;
        private bool _DBNull_l_sex=false;
        public bool DBNull_l_sex
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_sex=true;				
                    _isAssignment_l_sex=true;
                }
                else
                {
                    // Thrown before any flag is touched, so a refused write leaves _DBNull_l_sex
                    // and _isAssignment_l_sex as they were.
                    throw new System.Exception("_DBNull_l_sex 不允许设置 false,如需取消NULL赋值 您可以赋值l_sex!");
                }
            }
            get
            {
                return _DBNull_l_sex;
            }
        }
        public bool IsAssignment_l_sex
        {
            set 
            {
                _isAssignment_l_sex=value;    
            }
            get
            {
                return _isAssignment_l_sex;
            }
        }		
        /// <summary>
        /// 入职时间
        /// </summary>
        private DateTime _l_begindate;
        /// <summary>
        /// The public names here use l_beginDate, while the backing members are all lowercase
        /// (_l_begindate and its two flags). The exception message below uses the lowercase form as
        /// well.
        /// </summary>
        public DateTime l_beginDate
        {
            set 
            {
                // Like the other value setters, this marks the field assigned and clears NULL.
                // Before any write, l_beginDate returns DateTime.MinValue.
                _l_begindate=value;    
                _isAssignment_l_begindate=true;    
                _DBNull_l_begindate=false;       
            }
            get
            {
                return _l_begindate;
            }
        }
        private bool _isAssignment_l_begindate=false;
        private bool _DBNull_l_begindate=false;
        public bool DBNull_l_beginDate
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_begindate=true;				
                    _isAssignment_l_begindate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_begindate 不允许设置 false,如需取消NULL赋值 您可以赋值l_begindate!");
                }
            }
            get
            {
                return _DBNull_l_begindate;
            }
        }
        public bool IsAssignment_l_beginDate
        {
            set 
            {
                _isAssignment_l_begindate=value;    
            }
            get
            {
                return _isAssignment_l_begindate;
            }
        }		
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _l_phone;
        /// <summary>
        /// The phone number stays a string, so spaces, dashes or a leading plus sign are kept as
        /// written.
        /// </summary>
        public string l_phone
        {
            set 
            {
                _l_phone=value;    
                _isAssignment_l_phone=true;    
                _DBNull_l_phone=false;       
            }
            get
            {
                return _l_phone;
            }
        }
        private bool _isAssignment_l_phone=false;
        private bool _DBNull_l_phone=false;
        public bool DBNull_l_phone
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_phone=true;				
                    _isAssignment_l_phone=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_phone 不允许设置 false,如需取消NULL赋值 您可以赋值l_phone!");
                }
            }
            get
            {
                return _DBNull_l_phone;
            }
        }
        public bool IsAssignment_l_phone
        {
            set 
            {
                _isAssignment_l_phone=value;    
            }
            get
            {
                return _isAssignment_l_phone;
            }
        }		
        /// <summary>
        /// 身份证
        /// </summary>
        private string _l_idnumber;
        /// <summary>
        /// As with l_beginDate, the public name l_idNumber maps onto the lowercase backing members
        /// _l_idnumber, _isAssignment_l_idnumber and _DBNull_l_idnumber.
        /// </summary>
        public string l_idNumber
        {
            set 
            {
                _l_idnumber=value;    
                _isAssignment_l_idnumber=true;    
                _DBNull_l_idnumber=false;       
            }
            get
            {
                return _l_idnumber;
            }
        }
        private bool _isAssignment_l_idnumber=false;
        private bool _DBNull_l_idnumber=false;
        public bool DBNull_l_idNumber
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_idnumber=true;				
                    _isAssignment_l_idnumber=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_idnumber 不允许设置 false,如需取消NULL赋值 您可以赋值l_idnumber!");
                }
            }
            get
            {
                return _DBNull_l_idnumber;
            }
        }
        /// <summary>
        /// Writing false here clears only the assigned mark. If DBNull_l_idNumber had been set
        /// true, it stays true.
        /// </summary>
        public bool IsAssignment_l_idNumber
        {
            set 
            {
                _isAssignment_l_idnumber=value;    
            }
            get
            {
                return _isAssignment_l_idnumber;
            }
        }		
        /// <summary>
        /// 住址
        /// </summary>
        private string _l_address;
        /// <summary>
        /// No length is enforced here; a long address is kept in full.
        /// </summary>
        public string l_address
        {
            set 
            {
                _l_address=value;    
                _isAssignment_l_address=true;    
                _DBNull_l_address=false;       
            }
            get
            {
                return _l_address;
            }
        }
        private bool _isAssignment_l_address=false;
        private bool _DBNull_l_address=false;
        public bool DBNull_l_address
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_address=true;				
                    _isAssignment_l_address=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_address 不允许设置 false,如需取消NULL赋值 您可以赋值l_address!");
                }
            }
            get
            {
                return _DBNull_l_address;
            }
        }
        public bool IsAssignment_l_address
        {
            set 
            {
                _isAssignment_l_address=value;    
            }
            get
            {
                return _isAssignment_l_address;
            }
        }		
        /// <summary>
        /// 邮箱
        /// </summary>
        private string _l_email;
        /// <summary>
        /// No format check is made; any text is stored, whether or not it is a valid email address.
        /// </summary>
        public string l_email
        {
            set 
            {
                _l_email=value;    
                _isAssignment_l_email=true;    
                _DBNull_l_email=false;       
            }
            get
            {
                return _l_email;
            }
        }
        private bool _isAssignment_l_email=false;
        private bool _DBNull_l_email=false;
        public bool DBNull_l_email
        {
            set 
            {
                if (value)
                {
                    // Setting NULL on l_email when it was never assigned makes it count as
                    // assigned, while l_email still returns null.
                    _DBNull_l_email=true;				
                    _isAssignment_l_email=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_email 不允许设置 false,如需取消NULL赋值 您可以赋值l_email!");
                }
            }
            get
            {
                return _DBNull_l_email;
            }
        }
        public bool IsAssignment_l_email
        {
            set 
            {
                _isAssignment_l_email=value;    
            }
            get
            {
                return _isAssignment_l_email;
            }
        }		
        /// <summary>
        /// 专业
        /// </summary>
        private string _l_specialty;
        /// <summary>
        /// Writing this after a NULL mark restores a normal value, and DBNull_l_specialty goes back
        /// to false.
        /// </summary>
        public string l_specialty
        {
            set 
            {
                _l_specialty=value;    
                _isAssignment_l_specialty=true;    
                _DBNull_l_specialty=false;       
            }
            get
            {
                return _l_specialty;
            }
        }
        private bool _isAssignment_l_specialty=false;
        private bool _DBNull_l_specialty=false;
        public bool DBNull_l_specialty
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_specialty=true;				
                    _isAssignment_l_specialty=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_specialty 不允许设置 false,如需取消NULL赋值 您可以赋值l_specialty!");
                }
            }
            get
            {
                return _DBNull_l_specialty;
            }
        }
        public bool IsAssignment_l_specialty
        {
            set 
            {
                _isAssignment_l_specialty=value;    
            }
            get
            {
                return _isAssignment_l_specialty;
            }
        }		
        /// <summary>
        /// 备注
        /// </summary>
        private string _l_note;
        /// <summary>
        /// Assigning null marks the note assigned and not NULL. A C# null value and the NULL flag
        /// are tracked apart.
        /// </summary>
        public string l_note
        {
            set 
            {
                _l_note=value;    
                _isAssignment_l_note=true;    
                _DBNull_l_note=false;       
            }
            get
            {
                return _l_note;
            }
        }
        private bool _isAssignment_l_note=false;
        private bool _DBNull_l_note=false;
        public bool DBNull_l_note
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_note=true;				
                    _isAssignment_l_note=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_note 不允许设置 false,如需取消NULL赋值 您可以赋值l_note!");
                }
            }
            get
            {
                return _DBNull_l_note;
            }
        }
        public bool IsAssignment_l_note
        {
            set 
            {
                _isAssignment_l_note=value;    
            }
            get
            {
                return _isAssignment_l_note;
            }
        }		
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _l_cdate;
        /// <summary>
        /// Not set automatically: it reads DateTime.MinValue until a caller assigns it, and nothing
        /// ties it to l_udate.
        /// </summary>
        public DateTime l_cdate
        {
            set 
            {
                _l_cdate=value;    
                _isAssignment_l_cdate=true;    
                _DBNull_l_cdate=false;       
            }
            get
            {
                return _l_cdate;
            }
        }
        private bool _isAssignment_l_cdate=false;
        private bool _DBNull_l_cdate=false;
        public bool DBNull_l_cdate
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_cdate=true;				
                    _isAssignment_l_cdate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值l_cdate!");
                }
            }
            get
            {
                return _DBNull_l_cdate;
            }
        }
        public bool IsAssignment_l_cdate
        {
            set 
            {
                // No guard here, so true can be written without any value ever being assigned.
                // l_cdate then reports assigned while returning DateTime.MinValue.
                _isAssignment_l_cdate=value;    
            }
            get
            {
                return _isAssignment_l_cdate;
            }
        }		
        /// <summary>
        /// 更改时间
        /// </summary>
        private DateTime _l_udate;
        /// <summary>
        /// Worked example: l_udate = t1 gives assigned true and NULL false. DBNull_l_udate = true
        /// then sets NULL true while l_udate still returns t1. A later IsAssignment_l_udate = false
        /// leaves NULL true with assigned false.
        /// </summary>
        public DateTime l_udate
        {
            set 
            {
                _l_udate=value;    
                _isAssignment_l_udate=true;    
                _DBNull_l_udate=false;       
            }
            get
            {
                return _l_udate;
            }
        }
        private bool _isAssignment_l_udate=false;
        private bool _DBNull_l_udate=false;
        public bool DBNull_l_udate
        {
            set 
            {
                if (value)
                {
                    _DBNull_l_udate=true;				
                    _isAssignment_l_udate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_l_udate 不允许设置 false,如需取消NULL赋值 您可以赋值l_udate!");
                }
            }
            get
            {
                return _DBNull_l_udate;
            }
        }
        public bool IsAssignment_l_udate
        {
            set 
            {
                _isAssignment_l_udate=value;    
            }
            get
            {
                return _isAssignment_l_udate;
            }
        }		
    }
}
