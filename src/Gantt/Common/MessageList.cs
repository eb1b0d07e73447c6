using System;
using System.Collections;
using System.Collections.Specialized;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// Summary description for MessageList.
	/// </summary>
	public class MessageNode
	{
		private string _strKey;

		private string _strCaption;

		private	string _strMessage;

		private	string _strType;

		private bool _bUpdate;

		public MessageNode(
			string strKey,
			string strCaption,
			string strMessage,
			string strType)
		{
			_strKey = strKey;
			_strCaption = strCaption;
			_strType = strType;
			_strMessage = strMessage;
			_bUpdate = true;
		}

		public MessageNode(
			string strKey,
			string strMessage)
		{
			_strKey = strKey;
			_strCaption = "";
			_strType = "";
			_strMessage = strMessage;
			_bUpdate = true;
		}

		/// <summary>
		/// 索引
		/// </summary>
		public string Key 
		{
			get 
			{
				return(_strKey);
			}

			set
			{
				_strKey = value;
			}
		}

		/// <summary>
		/// 文件标题
		/// </summary>
		public string Caption 
		{
			get 
			{
				return(_strCaption);
			}

			set
			{
				_strCaption = value;
			}
		}

		/// <summary>
		/// 文本消息
		/// </summary>
		public string Message 
		{
			get 
			{
				return(_strMessage);
			}

			set
			{
				_strMessage = value;
			}
		}

		/// <summary>
		/// 消息类型
		/// </summary>
		public string Type 
		{
			get 
			{
				return(_strType);
			}

			set
			{
				_strType = value;
			}
		}

		/// <summary>
		/// 是否已经更新
		/// </summary>
		public bool bUpdate 
		{
			get 
			{
				return(_bUpdate);
			}

			set
			{
				_bUpdate = value;
			}
		}
	}


	/// <summary>
	///		Summary description for MsgCollection.
	///		为了特定字段集合作了添加，但不提供字段的移除操作
	/// </summary>
	public class MsgCollection : DictionaryBase
	{
		// 保存添加顺序的键
		private StringCollection _orderedKeys = new StringCollection();
		private StringCollection OrderedKeys 
		{
			get 
			{
				return(_orderedKeys);
			}
		}

		/// <summary>
		/// 获取指定Key的字段项
		/// </summary>
		public MessageNode this[string key] 
		{
			get 
			{
				return(Dictionary[key] as MessageNode);
			}

			set 
			{
				Dictionary[key] = value;
			}
		}

		/// <summary>
		/// 获取指定Index的字段项
		/// </summary>
		public MessageNode this[int index] 
		{
			get 
			{
				return(Dictionary[OrderedKeys[index]] as MessageNode);
			}
			set 
			{
				Dictionary[OrderedKeys[index]] = value;
			}
		}

		/// <summary>
		/// 移除指定键的字段项(通过先用All_TagClear清空dirty标志才安全地使用)
		/// </summary>
		/// <param name="strKey"></param>
		public void Remove(string strKey)
		{
			// The key leaves OrderedKeys with its entry, so this[int] stays in step with Count.
			if ( OrderedKeys.Contains(strKey) ) 
			{
				Dictionary.Remove(strKey);
				OrderedKeys.Remove(strKey);
			}
		}

		/// <summary>
		/// 添加字段项
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public MessageNode Add(MessageNode value) 
		{
            // 开始清空更新标记
            foreach (DictionaryEntry entry in Dictionary)
            {
                ((MessageNode)entry.Value).bUpdate = false;
            }
            // 结束
			if ( !OrderedKeys.Contains(value.Key) ) 
			{
				OrderedKeys.Add(value.Key);
				value.bUpdate = true;
				Dictionary.Add(value.Key, value);
			} 
			else 
			{
				// A key that is still ordered but has no dictionary entry is re-registered at the
				// end of the order. It is not kept in its old position.
				if (this[value.Key] == null)
				{
					OrderedKeys.Remove(value.Key) ;
                    value.bUpdate = true;
					this.Add(value) ;
				}
				else 
				{
					// An existing node is updated in place, so references held elsewhere see the
					// new text. The passed-in node object itself is not stored.
					this[value.Key].Caption = value.Caption;
					this[value.Key].Type = value.Type;
					this[value.Key].Message = value.Message;
					this[value.Key].bUpdate = true;
				}
			}

			return(this[value.Key]);
		}

		/// <summary>
		/// 注册一个新的属性
		/// </summary>
		/// <param name="strKey"></param>
		/// <param name="strMessage"></param>
		/// <returns></returns>
		public MessageNode Add(string strKey,string strMessage)
		{
			return(Add(new MessageNode(strKey,strMessage)));
		}

		/// <summary>
		/// 注册一个新的属性
		/// </summary>
		/// <param name="strKey"></param>
		/// <param name="strCaption"></param>
		/// <param name="strMessage"></param>
		/// <param name="strType"></param>
		/// <returns></returns>
		public MessageNode Add(
			string strKey,
			string strCaption,
			string strMessage,
			string strType)
		{
			return(Add(new MessageNode(strKey,strCaption,strMessage,strType)));
		}

		/// <summary>
		/// 返回枚举量
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator() 
		{
			// Enumerates in hash order, not in the order kept by OrderedKeys. Use the int indexer
			// for insertion order.
			return Dictionary.Values.GetEnumerator();
		}

        public void Clear()
        {
            // Both stores are cleared together. Clearing only the base leaves stale keys that the
            // int indexer would return as null.
            _orderedKeys.Clear();
            base.Clear();
        }
	}
}
