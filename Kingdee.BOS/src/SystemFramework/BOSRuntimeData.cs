/*
 * Holds the repository connection info in a thread-static field, so each thread reads only the
 * value it set itself.
 */
using System;

namespace Kingdee.BOS.SystemFramework
{
	public class BOSRuntimeData
	{
		[ThreadStatic]
		private static KDConnectionInfo _repositoryConnectionInfo;

		[CLSCompliant(false)]
		public static KDConnectionInfo RepositoryConnectionInfo
		{
			get { return _repositoryConnectionInfo; }
			set { _repositoryConnectionInfo = value; }
		}

		public BOSRuntimeData()
		{
		}
	}
}
