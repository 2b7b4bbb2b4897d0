/*
 * A class attribute that acts as a remoting context attribute and puts a DebugTracerSink in front
 * of the next sink for each object of a marked class, so calls on that object pass through the
 * sink.
 */
using System;
using System.Runtime.Remoting.Contexts;
using Kingdee.BOS.SystemFramework;


namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// DebugTracerAttribute зївђЮЊ.NetЕФЫїв§Ъєаде§гУЕФВтЪдДњТыЁЃ
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DebugTracerAttribute : ContextAttribute, IContributeObjectSink
	{
		/// <summary>
		/// Registers the context property under the name DebugTracer.
		/// </summary>
		public DebugTracerAttribute() : base("DebugTracer")
		{}

		#region IContributeObjectSink г­дЫ
		System.Runtime.Remoting.Messaging.IMessageSink IContributeObjectSink.GetObjectSink(MarshalByRefObject obj,System.Runtime.Remoting.Messaging.IMessageSink nextSink)
		{
			return new DebugTracerSink(nextSink);
		}

		#endregion
	}
}
