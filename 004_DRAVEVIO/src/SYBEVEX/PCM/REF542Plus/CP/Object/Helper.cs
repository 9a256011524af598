/*
 * Joins the non-empty messages of an exception and each of its inner exceptions into one string.
 */
using System;

namespace SYBEVEX.PCM.REF542Plus.CP.Object
{
	public class Helper
	{
		public static string GetInnerErrors(Exception exception)
		{
			string message = string.Empty;
			while (exception != null)
			{
				// Messages A, B and C give "A\n\nB\nC", with a blank line after the first message
				// only.
				if (message.Equals("") && !exception.Message.Equals(""))
					message = exception.Message + "\n";
				// dont ad empty messages
				else if (!exception.Message.Equals(""))
				{
					message += "\n";
					message += exception.Message;
				}
				exception = exception.InnerException;
			}
			return message;
		}
	}
}
