/*
 * Holds one step record, linked to another record through p_rid: an id, an index, the content
 * text, a description, and creation and change times. Each value carries an assigned flag and a
 * NULL flag. The value setter marks assigned and clears NULL, DBNull_ accepts only true and then
 * sets both, and IsAssignment_ writes the assigned flag alone. The class keeps no other state and
 * calls nothing, so setters can be called in any order, and the last write to a member decides its
 * state.
 */
using System;
namespace Repair_Model
{
    /// <summary>
    /// 表N25175_Process:Model
    /// </summary>	
    public class SOLLAZO_Process_Model
    {
        /// <summary>
        /// Reads Guid.Empty until written. An assigned Guid.Empty reads the same, so
        /// IsAssignment_p_id is how to tell the two apart.
        /// </summary>
        private Guid _p_id;
        public Guid p_id
        {
            set 
            {
                _p_id=value;    
                _isAssignment_p_id=true;    
                _DBNull_p_id=false;       
            }
            get
            {
                return _p_id;
            }
        }
        /// <summary>
        /// Both flags start false and change only through the three public setters for p_id.
        /// </summary>
        private bool _isAssignment_p_id=false;
        private bool _DBNull_p_id=false;
        public bool DBNull_p_id
        {
            set 
            {
                if (value)
                {
                    _DBNull_p_id=true;				
                    _isAssignment_p_id=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_p_id 不允许设置 false,如需取消NULL赋值 您可以赋值p_id!");
                }
            }
            get
            {
                return _DBNull_p_id;
            }
        }
        public bool IsAssignment_p_id
        {
            set 
            {
                // Clearing this after a value write leaves p_id and the NULL flag unchanged; only
                // the reported assigned state changes.
                _isAssignment_p_id=value;    
            }
            get
            {
                return _isAssignment_p_id;
            }
        }		
        /// <summary>
        /// 序号
        /// </summary>
        private int _p_index;
        /// <summary>
        /// Any int is accepted. Two objects may carry the same p_index, and nothing here compares
        /// them.
        /// </summary>
        public int p_index
        {
            set 
            {
                _p_index=value;    
                _isAssignment_p_index=true;    
                _DBNull_p_index=false;       
            }
            get
            {
                return _p_index;
            }
        }
        private bool _isAssignment_p_index=false;
        private bool _DBNull_p_index=false;
        public bool DBNull_p_index
        {
            set 
            {
                if (value)
                {
                    _DBNull_p_index=true;				
                    _isAssignment_p_index=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_p_index 不允许设置 false,如需取消NULL赋值 您可以赋值p_index!");
                }
            }
            get
            {
                return _DBNull_p_index;
            }
        }
        public bool IsAssignment_p_index
        {
            set 
            {
                _isAssignment_p_index=value;    
            }
            get
            {
                return _isAssignment_p_index;
            }
        }		
        /// <summary>
        /// 对应工单ID
        /// </summary>
        private Guid _p_rid;
        /// <summary>
        /// A plain Guid with no link check: any value, including Guid.Empty, is stored and marked
        /// assigned.
        /// </summary>
        public Guid p_rid
        {
            set 
            {
                _p_rid=value;    
                _isAssignment_p_rid=true;    
                _DBNull_p_rid=false;       
            }
            get
            {
                return _p_rid;
            }
        }
        private bool _isAssignment_p_rid=false;
        private bool _DBNull_p_rid=false;
        public bool DBNull_p_rid
        {
            set 
            {
                if (value)
                {
                    // Marking the link NULL leaves _p_rid as it was, so p_rid keeps returning the
                    // earlier Guid while DBNull_p_rid is true.
                    _DBNull_p_rid=true;				
                    _isAssignment_p_rid=true;
                }
                else
                {
                    // This is the only input the setter rejects. After the throw both flags are
                    // unchanged, and writing p_rid is the way to clear the NULL mark.
                    throw new System.Exception("_DBNull_p_rid 不允许设置 false,如需取消NULL赋值 您可以赋值p_rid!");
                }
            }
            get
            {
                return _DBNull_p_rid;
            }
        }
        public bool IsAssignment_p_rid
        {
            set 
            {
                _isAssignment_p_rid=value;    
            }
            get
            {
                return _isAssignment_p_rid;
            }
        }		
        /// <summary>
        /// 内容
        /// </summary>
        private string _p_process;
        /// <summary>
        /// The content text is stored as given. Null is accepted and counts as an assignment, not
        /// as NULL.
        /// </summary>
        public string p_process
        {
            set 
            {
                _p_process=value;    
                _isAssignment_p_process=true;    
                _DBNull_p_process=false;       
            }
            get
            {
                return _p_process;
            }
        }
        private bool _isAssignment_p_process=false;
        private bool _DBNull_p_process=false;
        public bool DBNull_p_process
        {
            set 
            {
                if (value)
                {
                    // A NULL mark set here is cleared again by any later write to p_process.
                    _DBNull_p_process=true;				
                    _isAssignment_p_process=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_p_process 不允许设置 false,如需取消NULL赋值 您可以赋值p_process!");
                }
            }
            get
            {
                return _DBNull_p_process;
            }
        }
        public bool IsAssignment_p_process
        {
            set 
            {
                _isAssignment_p_process=value;    
            }
            get
            {
                return _isAssignment_p_process;
            }
        }		
        /// <summary>
        /// 描述
        /// </summary>
        private string _p_discription;
        /// <summary>
        /// Separate from p_process, with its own flags, so the two texts can be in different
        /// states, for example p_process assigned while p_discription is NULL.
        /// </summary>
        public string p_discription
        {
            set 
            {
                _p_discription=value;    
                _isAssignment_p_discription=true;    
                _DBNull_p_discription=false;       
            }
            get
            {
                return _p_discription;
            }
        }
        private bool _isAssignment_p_discription=false;
        private bool _DBNull_p_discription=false;
        public bool DBNull_p_discription
        {
            set 
            {
                if (value)
                {
                    _DBNull_p_discription=true;				
                    _isAssignment_p_discription=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_p_discription 不允许设置 false,如需取消NULL赋值 您可以赋值p_discription!");
                }
            }
            get
            {
                return _DBNull_p_discription;
            }
        }
        public bool IsAssignment_p_discription
        {
            set 
            {
                _isAssignment_p_discription=value;    
            }
            get
            {
                return _isAssignment_p_discription;
            }
        }		
        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _p_cdate;
        /// <summary>
        /// Reads DateTime.MinValue until assigned; the class never fills in a time itself.
        /// </summary>
        public DateTime p_cdate
        {
            set 
            {
                _p_cdate=value;    
                _isAssignment_p_cdate=true;    
                _DBNull_p_cdate=false;       
            }
            get
            {
                return _p_cdate;
            }
        }
        private bool _isAssignment_p_cdate=false;
        private bool _DBNull_p_cdate=false;
        public bool DBNull_p_cdate
        {
            set 
            {
                if (value)
                {
                    _DBNull_p_cdate=true;				
                    _isAssignment_p_cdate=true;
                }
                else
                {
                    throw new System.Exception("_DBNull_p_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值p_cdate!");
                }
            }
            get
            {
                return _DBNull_p_cdate;
            }
        }
        public bool IsAssignment_p_cdate
        {
            set 
            {
                // Writing true with no value makes p_cdate report assigned while it still returns
                // DateTime.MinValue.
                _isAssignment_p_cdate=value;    
            }
            get
            {
                return _isAssignment_p_cdate;
            }
        }		
        /// <summary>
        /// 更改时间
        /// </summary>
        private DateTime _p_udate;
        /// <summary>
        /// Worked example: p_udate = t gives assigned true and NULL false. DBNull_p_udate = true
        /// keeps t but flags NULL. A later p_udate = t2 clears NULL again and replaces t.
        /// </summary>
        public DateTime p_udate
        {
            set 
            {
                _p_udate=value;    
                _isAssignment_p_udate=true;    
                _DBNull_p_udate=false;       
            }
            get
            {
                return _p_udate;
            }
        }
        private bool _isAssignment_p_udate=false;
        private bool _DBNull_p_udate=false;
        public bool DBNull_p_udate
        {
            set 
            {
                if (value)
                {
                    _DBNull_p_udate=true;				
                    _isAssignment_p_udate=true;
                }
                else
                {
                    // False is refused even when the field is not NULL, so writing false always
                    // throws.
                    throw new System.Exception("_DBNull_p_udate 不允许设置 false,如需取消NULL赋值 您可以赋值p_udate!");
                }
            }
            get
            {
                return _DBNull_p_udate;
            }
        }
        public bool IsAssignment_p_udate
        {
            set 
            {
                _isAssignment_p_udate=value;    
            }
            get
            {
                return _isAssignment_p_udate;
            }
        }		
    }
}
