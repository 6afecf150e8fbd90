/*
 * Event data carrying one integer id, set once through the constructor.
 */
using System;

namespace IxraRen.DBUtility
{
	/// <summary>
	/// 删除事件
	/// </summary>
	public class DbOperEventArgs:EventArgs
	{
		public int id;
		public DbOperEventArgs(int _id)
		{
			 id=_id;
		}
	}
}
