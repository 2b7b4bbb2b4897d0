/*
 * Traces remoting messages to the console and then passes each one on unchanged to the next sink
 * in the chain. The sync and async paths both log the message first and then forward it, so the
 * trace line appears before the call runs further down the chain. Call messages are logged with
 * the method name and every argument. Return messages also log the type name and the return value.
 */
using System.Runtime.Remoting.Messaging;
using System.Text;

namespace Kingdee.BOS.SystemFramework
{
	internal class DebugTracerSink:IMessageSink
	{
		/// <summary>
		/// Every processed message is handed on to this sink, which is set once in the constructor.
		/// </summary>
		private IMessageSink _nextSink;
		string Description="description";

		public DebugTracerSink(IMessageSink nextSink)
			=>_nextSink=nextSink;

		/// <summary>
		/// The catch swallows any exception from the console write, so the finalizer itself never
		/// throws.
		/// </summary>
		~DebugTracerSink()
		{
			try
			{
				System.Console.WriteLine("PerfCounterSink.Finalize");
			}
			catch
			{}
		}
		#region IMessageSink Members

		public IMessage SyncProcessMessage(IMessage reqMsg)
		{
			TraceMethod(reqMsg);
			// Tracing runs before forwarding, so the entry line is printed before the rest of the
			// chain handles the call.
			return _nextSink.SyncProcessMessage(reqMsg);
		}

		public IMessageCtrl AsyncProcessMessage(IMessage reqMsg, IMessageSink replySink)
		{
			TraceMethod(reqMsg);
			return _nextSink.AsyncProcessMessage(reqMsg,replySink);
		}

		public IMessageSink NextSink
		{
			get{ return _nextSink; }
		}

		#endregion

		/// <summary>
		/// 解析消息，并输出方法入口和退出的调用信息
		/// </summary>
		/// <param name="msg"></param>
		private void TraceMethod(IMessage msg)
		{
			// A message that matches neither interface still gets a fixed warning line, and the
			// caller forwards it anyway.
			if(msg is IMethodCallMessage)
				TraceMethodEntry(msg as IMethodCallMessage);
			else if(msg is IMethodReturnMessage)
				TraceMethodReturn(msg as IMethodReturnMessage);
			else
				System.Console.WriteLine("*** unexpected message type ***");
		}

		/// <summary>
		/// 处理方法调入调用信息
		/// </summary>
		/// <param name="msg">消息</param>
		private void TraceMethodEntry(IMethodCallMessage msg)
		{
			StringBuilder traceMessage =new StringBuilder();

			traceMessage.AppendFormat("[entry, {0},",Description);
			traceMessage.Append("[entry,");
			traceMessage.AppendFormat(" {0}/{1}/{2}",System.DateTime.Today.Month,System.DateTime.Today.Day,System.DateTime.Today.Year); 
			traceMessage.AppendFormat(" {0}",System.DateTime.Now.TimeOfDay);
			traceMessage.AppendFormat(" {0}ms",System.DateTime.Now.Millisecond);
			traceMessage.AppendFormat(" tick-{0}",System.DateTime.Now.Ticks);
			traceMessage.AppendFormat("]\r\n  {0}(",msg.MethodName);

			// One entry is printed per signature element, pairing it with GetArgName(i) and
			// GetArg(i). For example, parameters int a=1 and string b="x" give " System.Int32 a
			// (1), System.String b (x) )".
			object[] methodSignatures =(object[])msg.MethodSignature;	
			if(methodSignatures.Length>0)
			{
				for(int i=0;i<methodSignatures.Length;i++)
				{
					//第一个参数前面没有","， 后面的参数前面都有","修饰
					traceMessage.AppendFormat("{0}{1} {2} ({3})",
						i==0?" ":", ",
						methodSignatures[i].ToString(),
						msg.GetArgName(i),
						msg.GetArg(i));
				}
				traceMessage.Append(" )");
			}
			else
			{
				// A method with no parameters is shown as "( void )".
				traceMessage.Append(" void )");
			}

			System.Console.WriteLine(traceMessage.ToString());
		}

		/// <summary>
		/// 处理方法调用结束信息
		/// </summary>
		/// <param name="msg">消息</param>
		private void TraceMethodReturn(IMethodReturnMessage msg)
		{
			StringBuilder traceMessage =new StringBuilder();

			traceMessage.AppendFormat("[exit, {0},",Description);
			traceMessage.Append("[exit,");
			traceMessage.AppendFormat(" {0}/{1}/{2}",System.DateTime.Today.Month,System.DateTime.Today.Day,System.DateTime.Today.Year); 
			traceMessage.AppendFormat(" {0}",System.DateTime.Now.TimeOfDay);
			traceMessage.AppendFormat(" {0}ms",System.DateTime.Now.Millisecond);
			traceMessage.AppendFormat(" tick-{0}",System.DateTime.Now.Ticks);
			traceMessage.AppendFormat("]\r\n  {0}.{1}(",msg.TypeName,msg.MethodName);

			object[] methodSignatures =(object[])msg.MethodSignature;	
			if(methodSignatures.Length>0)
			{
				for(int i=0;i<methodSignatures.Length;i++)
				{
					//第一个参数前面没有","， 后面的参数前面都有","修饰
					traceMessage.AppendFormat("{0}{1} {2} ({3})",
						i==0?" ":", ",
						methodSignatures[i].ToString(),
						msg.GetArgName(i),
						msg.GetArg(i));
				}
				traceMessage.Append(" )");
			}
			else
			{
				traceMessage.Append(" void )");
			}
			// The return value goes on its own line after the arguments, and a null value prints
			// as an empty string.
			traceMessage.AppendFormat("\r\n  => {0}",msg.ReturnValue);

			System.Console.WriteLine(traceMessage.ToString());
		}
	}

}
