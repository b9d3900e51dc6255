/*
 * An application exception raised by the database layer, with either a caller-supplied message or
 * one looked up from a fixed error code.
 */
using System;

namespace MyAlbum.DBAdapter
{
	/// <summary>
	/// Summary description for DBException.
	/// </summary>
	public class DBException:ApplicationException
	{
		/// <summary>
		/// Each code maps to a fixed English message in GetErrorMsg.
		/// </summary>
		public enum ErrorCode
		{
			DUPLICATE_CATEGORY,
			CATEGORY_NOT_EXIST,
			ALBUM_NOT_EXIST
		}
		public DBException(ErrorCode errCode):
			base(GetErrorMsg(errCode))
		{
		}

		public DBException(string errMsg):
			base(errMsg)
		{
		}
		public static void ThrowDBException(int errorCode)
		{
		}

		private static string GetErrorMsg(ErrorCode errorCode)
		{
			switch(errorCode)
			{
				case ErrorCode.DUPLICATE_CATEGORY	:	return "The category already exists";
				case ErrorCode.CATEGORY_NOT_EXIST	:	return "The current category not exists";
				case ErrorCode.ALBUM_NOT_EXIST		:	return "There not exists specified album";
				// Reached only by a value outside the enum, such as an integer cast to ErrorCode.
				default								:	return "Undefined exception";
			}
		}
	}
}
