/*
 * Keeps one process-wide registry of named event handlers and fires a handler by name, passing the
 * parameter string inside STEventArgs.
 */
using System;
using System.Collections;

namespace Core.Mes.Gantt.Common
{
	public class EventCollection
	{
		/// <summary>
		/// key是事件名称，value是匹配的事件处理函数
		/// </summary>
		protected static SortedList eventList=new SortedList(); 
    
		public static void Add(string name,EventHandler e)
		{
			// Adding a name that already exists replaces its handler.
			eventList[name]=e;
		}

		public static EventHandler Get(string name)
		{
			if (eventList.Contains(name))
				return (EventHandler)eventList[name];
			else
				return null;
		}

		public static IAsyncResult Invoke(object sender,string eventName,string param)
		{
			if(eventName!="")
			{
				// A leading asterisk selects asynchronous dispatch. For example, "*Save" runs the
				// handler registered as "Save" through BeginInvoke and returns its IAsyncResult,
				// while "Save" runs it inline and returns null.
				if (eventName[0]=='*')
				{
					eventName=eventName.Remove(0,1);
					EventHandler ev=Get(eventName);
					if (ev!=null)
					{
						STEventArgs e=new STEventArgs(param);
						return ev.BeginInvoke(sender, e, null, null);
					}
					else
						return null;			
				}
				else
				{	
					EventHandler ev=Get(eventName);
					if (ev!=null)
					{
						STEventArgs e=new STEventArgs(param);
						ev.Invoke(sender,e);
						return null;			
					}
					else
						return null;			
				}
			}
			else
				return null;
		}
	}
}
