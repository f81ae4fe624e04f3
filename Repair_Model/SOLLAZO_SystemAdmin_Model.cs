/*
 * Holds one record of eight columns, each kept in a backing field with an assignment flag and a
 * null flag beside it. Setting a column's value property stores the value, marks the column
 * assigned and clears its null mark. Setting its DBNull property to true marks the column null and
 * assigned without touching the stored value. The IsAssignment properties read or overwrite the
 * assignment flag alone, no logic here branches on the flags, and [Serializable] lets binary
 * serialization carry values and flags together.
 */
using System;

namespace Repair_Model
{
	/// <summary>
	/// SOLLAZO_SystemAdmin:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class SOLLAZO_SystemAdmin_Model
	{
		/// <summary>
		/// Assigns nothing, so every column starts unassigned and not null, with strings null and
		/// dates at DateTime.MinValue.
		/// </summary>
		public SOLLAZO_SystemAdmin_Model()
		{}
		#region Model    
		#region Model

		/// <summary>
		/// Each value getter returns its backing field directly, even while that column's null flag
		/// is set.
		/// </summary>
		private Guid _sa_id;
		private int _sa_index;
		private string _sa_name;
		private string _sa_user;
		private string _sa_pass;
		private DateTime _sa_cdate;
		private DateTime _sa_udate;
		private string _sa_note;
		public Guid sa_id
		{
			// Order matters against DBNull_sa_id: the later call wins, since this setter clears
			// the null mark and DBNull_sa_id sets it again without clearing the value.
			set{
				_sa_id=value;
				_isAssignment_sa_id=true;
				_DBNull_sa_id=false;
				}
			get{return _sa_id;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_id
		{
			
			// Only true is accepted: it marks the column null and assigned but leaves _sa_id as it
			// was, so sa_id still returns the last stored value. Passing false throws
			// System.Exception, and assigning sa_id is the one way back.
			set{
				if(value){
				_DBNull_sa_id=true;
				_isAssignment_sa_id=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_id 不允许设置 false,如需取消NULL赋值 您可以赋值sa_id!");
				}
			}
			get{return _DBNull_sa_id; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_id
		{
			// Writes only the assignment flag: after DBNull_sa_id = true, setting this to false
			// leaves DBNull_sa_id true, giving a column that is unassigned yet marked null.
			set{_isAssignment_sa_id=value;}
			get{return _isAssignment_sa_id;}
		}
		public int sa_index
		{
			set{
				_sa_index=value;
				_isAssignment_sa_index=true;
				_DBNull_sa_index=false;
				}
			get{return _sa_index;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_index
		{
			
			set{
				if(value){
				_DBNull_sa_index=true;
				_isAssignment_sa_index=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_index 不允许设置 false,如需取消NULL赋值 您可以赋值sa_index!");
				}
			}
			get{return _DBNull_sa_index; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_index
		{
			set{_isAssignment_sa_index=value;}
			get{return _isAssignment_sa_index;}
		}
		public string sa_name
		{
			// Example: sa_name = "a" gives assigned true and null false; DBNull_sa_name = true
			// then gives null true while sa_name still reads "a"; sa_name = "b" clears the null
			// flag again.
			set{
				_sa_name=value;
				_isAssignment_sa_name=true;
				_DBNull_sa_name=false;
				}
			get{return _sa_name;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_name
		{
			
			set{
				if(value){
				_DBNull_sa_name=true;
				_isAssignment_sa_name=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_name 不允许设置 false,如需取消NULL赋值 您可以赋值sa_name!");
				}
			}
			get{return _DBNull_sa_name; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_name
		{
			set{_isAssignment_sa_name=value;}
			get{return _isAssignment_sa_name;}
		}
		public string sa_user
		{
			set{
				_sa_user=value;
				_isAssignment_sa_user=true;
				_DBNull_sa_user=false;
				}
			get{return _sa_user;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_user
		{
			
			set{
				if(value){
				_DBNull_sa_user=true;
				_isAssignment_sa_user=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_user 不允许设置 false,如需取消NULL赋值 您可以赋值sa_user!");
				}
			}
			get{return _DBNull_sa_user; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_user
		{
			set{_isAssignment_sa_user=value;}
			get{return _isAssignment_sa_user;}
		}
		public string sa_pass
		{
			// Assigning a C# null here stores null with the null flag cleared, so it counts as an
			// assigned value, not as a null mark.
			set{
				_sa_pass=value;
				_isAssignment_sa_pass=true;
				_DBNull_sa_pass=false;
				}
			get{return _sa_pass;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_pass
		{
			
			set{
				if(value){
				_DBNull_sa_pass=true;
				_isAssignment_sa_pass=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_pass 不允许设置 false,如需取消NULL赋值 您可以赋值sa_pass!");
				}
			}
			get{return _DBNull_sa_pass; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_pass
		{
			set{_isAssignment_sa_pass=value;}
			get{return _isAssignment_sa_pass;}
		}
		public DateTime sa_cdate
		{
			// A DateTime cannot hold null, so the null flag is the only way to mark this column
			// null; an assigned DateTime.MinValue still counts as a value.
			set{
				_sa_cdate=value;
				_isAssignment_sa_cdate=true;
				_DBNull_sa_cdate=false;
				}
			get{return _sa_cdate;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_cdate
		{
			
			set{
				if(value){
				_DBNull_sa_cdate=true;
				_isAssignment_sa_cdate=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值sa_cdate!");
				}
			}
			get{return _DBNull_sa_cdate; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_cdate
		{
			set{_isAssignment_sa_cdate=value;}
			get{return _isAssignment_sa_cdate;}
		}
		public DateTime sa_udate
		{
			set{
				_sa_udate=value;
				_isAssignment_sa_udate=true;
				_DBNull_sa_udate=false;
				}
			get{return _sa_udate;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_udate
		{
			
			set{
				if(value){
				_DBNull_sa_udate=true;
				_isAssignment_sa_udate=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_udate 不允许设置 false,如需取消NULL赋值 您可以赋值sa_udate!");
				}
			}
			get{return _DBNull_sa_udate; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_udate
		{
			set{_isAssignment_sa_udate=value;}
			get{return _isAssignment_sa_udate;}
		}
		public string sa_note
		{
			set{
				_sa_note=value;
				_isAssignment_sa_note=true;
				_DBNull_sa_note=false;
				}
			get{return _sa_note;}
		}
		/// <summary>
		/// NULL赋值
		/// </summary>
		public bool DBNull_sa_note
		{
			
			set{
				if(value){
				_DBNull_sa_note=true;
				_isAssignment_sa_note=true;
				}
				else
				{
					throw new System.Exception("_DBNull_sa_note 不允许设置 false,如需取消NULL赋值 您可以赋值sa_note!");
				}
			}
			get{return _DBNull_sa_note; }
		}
		/// <summary>
		/// 是否应用赋值
		/// </summary>
		public bool IsAssignment_sa_note
		{
			set{_isAssignment_sa_note=value;}
			get{return _isAssignment_sa_note;}
		}
		#endregion Model

		#endregion

		#region Contor
		/// <summary>
		/// Field initializers run before the constructor body whatever their position in the class,
		/// so declaring these flags after the properties changes nothing; each pair starts false.
		/// </summary>
		private bool _isAssignment_sa_id = false;
		private bool _DBNull_sa_id = false;

		private bool _isAssignment_sa_index = false;
		private bool _DBNull_sa_index = false;

		private bool _isAssignment_sa_name = false;
		private bool _DBNull_sa_name = false;

		private bool _isAssignment_sa_user = false;
		private bool _DBNull_sa_user = false;

		private bool _isAssignment_sa_pass = false;
		private bool _DBNull_sa_pass = false;

		private bool _isAssignment_sa_cdate = false;
		private bool _DBNull_sa_cdate = false;

		private bool _isAssignment_sa_udate = false;
		private bool _DBNull_sa_udate = false;

		private bool _isAssignment_sa_note = false;
		private bool _DBNull_sa_note = false;

		#endregion
	}
}
