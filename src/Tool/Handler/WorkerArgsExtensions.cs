using System.ComponentModel;

namespace Tool.Handler
{
	internal static class WorkerArgsExtensions
	{
		internal static string ToStirng(this DoWorkEventArgs e)
		{
			return new Rh().A(e.Argument.ToString());
		}
	}
}
