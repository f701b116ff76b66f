/*
 * Passes a property/value pair to LogFile.AppendLine, with a file path taken from
 * AppPaths.GetRootFilePath.
 */
using DrasaVo.Support;
using Text;

namespace App.Security
{
	public static class Logger
	{
		public static void Log(string property, string value)
		{
			LogFile.AppendLine(AppPaths.GetRootFilePath(StringTable.GetString70()), property, value);
		}
	}
}
