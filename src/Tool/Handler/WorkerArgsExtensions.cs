/*
 * Decodes a background worker's argument by passing its string form to ArgumentDecoder.
 */
using System.ComponentModel;

namespace Tool.Handler
{
	internal static class WorkerArgsExtensions
	{
		internal static string DecodeArgument(this DoWorkEventArgs e)
		{
			return new ArgumentDecoder().Decode(e.Argument.ToString());
		}
	}
}
