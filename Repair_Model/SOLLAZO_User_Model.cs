/*
 * Holds one user record of fifteen columns, each kept in a backing field with an assignment flag
 * and a null flag beside it. The value setter stores the value, marks the column assigned and
 * clears its null mark. The DBNull setter accepts only true and marks the column null and assigned
 * without changing the stored value. The IsAssignment setter writes the assignment flag alone. No
 * logic in the class branches on the flags, and [Serializable] lets binary serialization carry
 * values and flags together.
 */
using System;

namespace Repair_Model
{
	/// <summary>
	/// SOLLAZO_User:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class SOLLAZO_User_Model
	{
		/// <summary>
		/// Assigns nothing: all fifteen columns start unassigned and not null, with strings null,
		/// u_index and u_verify 0, u_islogin false and dates at DateTime.MinValue.
		/// </summary>
		public SOLLAZO_User_Model()
		{}
		#region Model    
		#region Model

		/// <summary>
		/// Getters return these fields as stored and ignore the null flag, so a column marked null
		/// still reads its last value or the type default.
		/// </summary>
		private Guid _u_id;
		private int _u_index;
		private string _u_name;
		private string _u_user;
		private string _u_pass;
		private string _u_sex;
		private DateTime _u_beigindate;
		private string _u_phone;
		private string _u_email;
		private string _u_idnumber;
		private string _u_address;
		/// <summary>
		/// A plain int with no check against UserVerify; an unset instance reads 0, which equals
		/// VERIFY_NO, not NOT_VERRIFY (-1).
		/// </summary>
		private int _u_verify;
		/// <summary>
		/// A bool has no null, so false and a null mark can be told apart only through
		/// _DBNull_u_islogin.
		/// </summary>
		private bool _u_islogin;
		private DateTime _u_cdate;
		private DateTime _u_udate;
		public Guid u_id
		{
			// Setting the value clears any earlier null mark, so between this setter and
			// DBNull_u_id the later call decides whether the column is null.
			set{
				_u_id=value;
				_isAssignment_u_id=true;
				_DBNull_u_id=false;
				}
			get{return _u_id;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_id
		{
			
			// Rejects false with System.Exception; true marks u_id null and assigned but keeps
			// _u_id, so u_id still returns its old value.
			set{
				if(value){
				_DBNull_u_id=true;
				_isAssignment_u_id=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_id 不允许设置 false,如需取消NULL赋值 您可以赋值u_id!");
				}
			}
			get{return _DBNull_u_id; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_id
		{
			// Writes only the assignment flag: for example, after DBNull_u_id = true, setting this
			// to false leaves the column unassigned with its null flag still true.
			set{_isAssignment_u_id=value;}
			get{return _isAssignment_u_id;}
		}
		/// <summary>
		/// An int cannot be null, so the 0 of an unset instance and an assigned 0 differ only in
		/// IsAssignment_u_index.
		/// </summary>
		public int u_index
		{
			set{
				_u_index=value;
				_isAssignment_u_index=true;
				_DBNull_u_index=false;
				}
			get{return _u_index;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_index
		{
			
			set{
				if(value){
				_DBNull_u_index=true;
				_isAssignment_u_index=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_index 不允许设置 false,如需取消NULL赋值 您可以赋值u_index!");
				}
			}
			get{return _DBNull_u_index; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_index
		{
			set{_isAssignment_u_index=value;}
			get{return _isAssignment_u_index;}
		}
		public string u_name
		{
			// Assigning a C# null stores null with the null flag cleared, so it is recorded as an
			// assigned value, not as a null mark; only DBNull_u_name = true sets that mark.
			set{
				_u_name=value;
				_isAssignment_u_name=true;
				_DBNull_u_name=false;
				}
			get{return _u_name;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_name
		{
			
			set{
				if(value){
				_DBNull_u_name=true;
				_isAssignment_u_name=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_name 不允许设置 false,如需取消NULL赋值 您可以赋值u_name!");
				}
			}
			get{return _DBNull_u_name; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_name
		{
			set{_isAssignment_u_name=value;}
			get{return _isAssignment_u_name;}
		}
		public string u_user
		{
			set{
				_u_user=value;
				_isAssignment_u_user=true;
				_DBNull_u_user=false;
				}
			get{return _u_user;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_user
		{
			
			set{
				if(value){
				_DBNull_u_user=true;
				_isAssignment_u_user=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_user 不允许设置 false,如需取消NULL赋值 您可以赋值u_user!");
				}
			}
			get{return _DBNull_u_user; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_user
		{
			set{_isAssignment_u_user=value;}
			get{return _isAssignment_u_user;}
		}
		public string u_pass
		{
			// Stored exactly as passed; the class neither transforms nor checks the value.
			set{
				_u_pass=value;
				_isAssignment_u_pass=true;
				_DBNull_u_pass=false;
				}
			get{return _u_pass;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_pass
		{
			
			set{
				if(value){
				_DBNull_u_pass=true;
				_isAssignment_u_pass=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_pass 不允许设置 false,如需取消NULL赋值 您可以赋值u_pass!");
				}
			}
			get{return _DBNull_u_pass; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_pass
		{
			set{_isAssignment_u_pass=value;}
			get{return _isAssignment_u_pass;}
		}
		public string u_sex
		{
			set{
				_u_sex=value;
				_isAssignment_u_sex=true;
				_DBNull_u_sex=false;
				}
			get{return _u_sex;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_sex
		{
			
			set{
				if(value){
				_DBNull_u_sex=true;
				_isAssignment_u_sex=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_sex 不允许设置 false,如需取消NULL赋值 您可以赋值u_sex!");
				}
			}
			get{return _DBNull_u_sex; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_sex
		{
			set{_isAssignment_u_sex=value;}
			get{return _isAssignment_u_sex;}
		}
		/// <summary>
		/// The property is named u_beiginDate, but its field and flags use u_beigindate; the DBNull
		/// and IsAssignment properties follow the property's casing.
		/// </summary>
		public DateTime u_beiginDate
		{
			set{
				_u_beigindate=value;
				_isAssignment_u_beigindate=true;
				_DBNull_u_beigindate=false;
				}
			get{return _u_beigindate;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_beiginDate
		{
			
			set{
				if(value){
				_DBNull_u_beigindate=true;
				_isAssignment_u_beigindate=true;
				}
				else
				{
					// The message names the lowercase field rather than the u_beiginDate property
					// through which the value is set.
					throw new System.Exception("_DBNull_u_beigindate 不允许设置 false,如需取消NULL赋值 您可以赋值u_beigindate!");
				}
			}
			get{return _DBNull_u_beigindate; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_beiginDate
		{
			set{_isAssignment_u_beigindate=value;}
			get{return _isAssignment_u_beigindate;}
		}
		public string u_phone
		{
			set{
				_u_phone=value;
				_isAssignment_u_phone=true;
				_DBNull_u_phone=false;
				}
			get{return _u_phone;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_phone
		{
			
			set{
				if(value){
				_DBNull_u_phone=true;
				_isAssignment_u_phone=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_phone 不允许设置 false,如需取消NULL赋值 您可以赋值u_phone!");
				}
			}
			get{return _DBNull_u_phone; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_phone
		{
			set{_isAssignment_u_phone=value;}
			get{return _isAssignment_u_phone;}
		}
		public string u_email
		{
			set{
				_u_email=value;
				_isAssignment_u_email=true;
				_DBNull_u_email=false;
				}
			get{return _u_email;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_email
		{
			
			set{
				if(value){
				_DBNull_u_email=true;
				_isAssignment_u_email=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_email 不允许设置 false,如需取消NULL赋值 您可以赋值u_email!");
				}
			}
			get{return _DBNull_u_email; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_email
		{
			set{_isAssignment_u_email=value;}
			get{return _isAssignment_u_email;}
		}
		/// <summary>
		/// Has the same casing split as u_beiginDate: the property is u_idNumber, while the field
		/// and flags are u_idnumber.
		/// </summary>
		public string u_idNumber
		{
			set{
				_u_idnumber=value;
				_isAssignment_u_idnumber=true;
				_DBNull_u_idnumber=false;
				}
			get{return _u_idnumber;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_idNumber
		{
			
			set{
				if(value){
				_DBNull_u_idnumber=true;
				_isAssignment_u_idnumber=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_idnumber 不允许设置 false,如需取消NULL赋值 您可以赋值u_idnumber!");
				}
			}
			get{return _DBNull_u_idnumber; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_idNumber
		{
			set{_isAssignment_u_idnumber=value;}
			get{return _isAssignment_u_idnumber;}
		}
		public string u_address
		{
			set{
				_u_address=value;
				_isAssignment_u_address=true;
				_DBNull_u_address=false;
				}
			get{return _u_address;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_address
		{
			
			set{
				if(value){
				_DBNull_u_address=true;
				_isAssignment_u_address=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_address 不允许设置 false,如需取消NULL赋值 您可以赋值u_address!");
				}
			}
			get{return _DBNull_u_address; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_address
		{
			set{_isAssignment_u_address=value;}
			get{return _isAssignment_u_address;}
		}
		public int u_verify
		{
			// Any int is stored, including values other than -1, 0 and 1.
			set{
				_u_verify=value;
				_isAssignment_u_verify=true;
				_DBNull_u_verify=false;
				}
			get{return _u_verify;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_verify
		{
			
			set{
				if(value){
				_DBNull_u_verify=true;
				_isAssignment_u_verify=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_verify 不允许设置 false,如需取消NULL赋值 您可以赋值u_verify!");
				}
			}
			get{return _DBNull_u_verify; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_verify
		{
			set{_isAssignment_u_verify=value;}
			get{return _isAssignment_u_verify;}
		}
		public bool u_islogin
		{
			// Example: u_islogin = false gives assigned true and null false; DBNull_u_islogin =
			// true then gives null true while u_islogin still reads false; u_islogin = true clears
			// the null flag.
			set{
				_u_islogin=value;
				_isAssignment_u_islogin=true;
				_DBNull_u_islogin=false;
				}
			get{return _u_islogin;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_islogin
		{
			
			set{
				if(value){
				_DBNull_u_islogin=true;
				_isAssignment_u_islogin=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_islogin 不允许设置 false,如需取消NULL赋值 您可以赋值u_islogin!");
				}
			}
			get{return _DBNull_u_islogin; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_islogin
		{
			set{_isAssignment_u_islogin=value;}
			get{return _isAssignment_u_islogin;}
		}
		public DateTime u_cdate
		{
			// DateTime is a value type, so the null flag is the only way to express null for this
			// column.
			set{
				_u_cdate=value;
				_isAssignment_u_cdate=true;
				_DBNull_u_cdate=false;
				}
			get{return _u_cdate;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_cdate
		{
			
			set{
				if(value){
				_DBNull_u_cdate=true;
				_isAssignment_u_cdate=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值u_cdate!");
				}
			}
			get{return _DBNull_u_cdate; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_cdate
		{
			set{_isAssignment_u_cdate=value;}
			get{return _isAssignment_u_cdate;}
		}
		public DateTime u_udate
		{
			set{
				_u_udate=value;
				_isAssignment_u_udate=true;
				_DBNull_u_udate=false;
				}
			get{return _u_udate;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_u_udate
		{
			
			// Calling this again sets the assignment flag back to true even if
			// IsAssignment_u_udate was set to false in between.
			set{
				if(value){
				_DBNull_u_udate=true;
				_isAssignment_u_udate=true;
				}
				else
				{
					throw new System.Exception("_DBNull_u_udate 不允许设置 false,如需取消NULL赋值 您可以赋值u_udate!");
				}
			}
			get{return _DBNull_u_udate; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_u_udate
		{
			set{_isAssignment_u_udate=value;}
			get{return _isAssignment_u_udate;}
		}
		#endregion Model

		#endregion

		#region Contor
		/// <summary>
		/// Field initializers run before the constructor body regardless of textual order, so
		/// declaring these after the properties has no effect; each pair starts false.
		/// </summary>
		private bool _isAssignment_u_id = false;
		private bool _DBNull_u_id = false;

		private bool _isAssignment_u_index = false;
		private bool _DBNull_u_index = false;

		private bool _isAssignment_u_name = false;
		private bool _DBNull_u_name = false;

		private bool _isAssignment_u_user = false;
		private bool _DBNull_u_user = false;

		private bool _isAssignment_u_pass = false;
		private bool _DBNull_u_pass = false;

		private bool _isAssignment_u_sex = false;
		private bool _DBNull_u_sex = false;

		private bool _isAssignment_u_beigindate = false;
		private bool _DBNull_u_beigindate = false;

		private bool _isAssignment_u_phone = false;
		private bool _DBNull_u_phone = false;

		private bool _isAssignment_u_email = false;
		private bool _DBNull_u_email = false;

		private bool _isAssignment_u_idnumber = false;
		private bool _DBNull_u_idnumber = false;

		private bool _isAssignment_u_address = false;
		private bool _DBNull_u_address = false;

		private bool _isAssignment_u_verify = false;
		private bool _DBNull_u_verify = false;

		private bool _isAssignment_u_islogin = false;
		private bool _DBNull_u_islogin = false;

		private bool _isAssignment_u_cdate = false;
		private bool _DBNull_u_cdate = false;

		/// <summary>
		/// Adding a column needs a new field, a value property, DBNull and IsAssignment properties
		/// and a flag pair here, all named consistently.
		/// </summary>
		private bool _isAssignment_u_udate = false;
		private bool _DBNull_u_udate = false;

		#endregion
	}
}
