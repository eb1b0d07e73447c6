/*
 * Ordered string-keyed list: the base of the typed lists of bars, menus, plans and device states.
 * Values are looked up by key through a Hashtable, and by position through the keys kept in the
 * order they were added. Removing an entry shifts the positions after it. Enumeration yields a
 * DictionaryEntry per entry in insertion order, taken from a copy, so callers may remove entries
 * while they enumerate.
 */
using System;
using System.Collections;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 按添加顺序保存的键值列表
	/// </summary>
	public abstract class Hashlist : IEnumerable
	{
		//按添加顺序保存的键
		protected ArrayList m_oKeys = new ArrayList();
		//键对应的值
		protected Hashtable m_oValues = new Hashtable();

		public int Count
		{
			get
			{
				return m_oValues.Count;
			}
		}

		/// <summary>
		/// 按键访问,键不存在时返回null
		/// </summary>
		public object this[string Key]
		{
			get
			{
				if (Key == null)
					return null;
				return m_oValues[Key];
			}
		}

		/// <summary>
		/// 按添加顺序访问
		/// </summary>
		public object this[int Index]
		{
			get
			{
				return m_oValues[m_oKeys[Index]];
			}
		}

		/// <summary>
		/// 添加一项,键已存在时抛出异常
		/// </summary>
		public void Add(string Key, object Value)
		{
			m_oValues.Add(Key, Value);
			m_oKeys.Add(Key);
		}

		public void Remove(string Key)
		{
			if (!ContainsKey(Key))
				return;
			m_oValues.Remove(Key);
			m_oKeys.Remove(Key);
		}

		public bool Contains(string Key)
		{
			return ContainsKey(Key);
		}

		public bool ContainsKey(string Key)
		{
			return Key != null && m_oValues.ContainsKey(Key);
		}

		public void Clear()
		{
			m_oValues.Clear();
			m_oKeys.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList entries = new ArrayList(m_oKeys.Count);
			foreach (string key in m_oKeys)
			{
				entries.Add(new DictionaryEntry(key, m_oValues[key]));
			}
			return entries.GetEnumerator();
		}
	}
}
