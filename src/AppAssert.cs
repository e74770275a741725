/*
 * Static helpers for input validation, text shaping and ordinal formatting, with no state except
 * four public JavaScript key-test strings. The validation methods either throw
 * ApplicationException or return a boolean from a regular expression, which is picked by a numeric
 * flag or passed in by the caller. The display helpers count any character above code 255 as two
 * width units, so GetStrLen, SubString and FormatStrLen measure and trim mixed Chinese and Latin
 * text the same way. The ordinal builders split 1 to 99 into tens and units and look each piece up
 * in private tables.
 */
using System;

namespace EmailNotify
{
	/// <summary>
	/// AppAssert 的摘要说明。
	/// </summary>
	public sealed class AppAssert
	{	
		/// <summary>
		/// JavaScript expression that is true only for keyCode 8 or 46, codes 35 to 40, or Ctrl
		/// together with 65 or 67.
		/// </summary>
		public static string DisableInputKey = "(event.keyCode==8||event.keyCode==46||(event.keyCode>34&&event.keyCode<41)||(event.ctrlKey&&event.keyCode==65)||(event.ctrlKey&&event.keyCode==67))";
		/// <summary>
		/// Used as key handler text, returning false cancels every keystroke outside the
		/// DisableInputKey set.
		/// </summary>
		public static string DisableInputCondition = "if(!" + AppAssert.DisableInputKey + ")return false;";
		/// <summary>
		/// The same set as DisableInputKey without codes 8 and 46, so only the 35 to 40 range and
		/// the two Ctrl combinations pass.
		/// </summary>
		public static string ReadonlyKey = "((event.keyCode>34&&event.keyCode<41)||(event.ctrlKey&&event.keyCode==65)||(event.ctrlKey&&event.keyCode==67))";
		public static string ReadonlyCondition = "if(!" + AppAssert.ReadonlyKey + ")return false;";

		public AppAssert()
		{
		}

		/// <summary>
		/// Returns silently when the condition holds; otherwise throws ApplicationException
		/// carrying errorText as its message.
		/// </summary>
		public static void CheckCondition(bool condition, string errorText)
		{
			if (!condition)
			{
				throw new System.ApplicationException(errorText);
			}
		}

		/// <summary>
		/// 检查字符串是否符合预定义的格式
		/// </summary>
		/// <param name="checkString">待检查的文本</param>
		/// <param name="flag">预定义的格式编号</param>
		/// <returns>检查成功返回true，检查不成功返回false</returns>
		public static bool CheckString(string checkString, int flag)
		{
			string strRegex = "";
			// Every pattern is anchored with ^ and $, so the whole string must match; an unknown
			// flag returns false without building a regex.
			switch (flag)
			{						
				case 1: //邮件地址
					strRegex = @"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$";
					break;
				case 2: //字母数字下划线
					strRegex = @"^\w+$";
					break;
				case 3: //数字字母
					strRegex = "^[A-Za-z0-9]+$";
					break;
				case 4: //字母
					strRegex = @"^[A-Za-z]+$";
					break;
				case 5: //大写字母
					strRegex = @"^[A-Z]+$";
					break;
				case 6: //小写字母
					strRegex = @"^[a-z]+$";
					break;
				case 7: //字母和“-”
					strRegex = @"^[A-Za-z\-]+$";
					break;
				case 8: //汉字
					strRegex = @"^[\u4e00-\u9fa5]+$";
					break;
				case 9: //纯数字，不包含小数
					strRegex = @"^[\d]+$";
					break;
				case 10: //电话号码格式
					// An optional "+digits " prefix, then an optional "(digits) " group, then
					// digits and spaces, e.g. "+86 (10) 1234 5678".
					strRegex = @"^(\+\d+ )?(\(\d+\) )?[\d ]+$";
					break;
				case 11: //6位数字
					strRegex = @"^[\d]{6}$";
					break;
                case 12: //0到129的数字
                    // "129" matches the first branch, "130" fails both branches because 3 is
                    // outside [0-2] and three digits exceed \d{1,2}, and "07" passes.
                    strRegex = @"^(1[0-2]\d|\d{1,2})$";
                    break;
				default:
					return false;
			}

            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(strRegex);
            // This overload does not check for null, so Regex.Match throws ArgumentNullException
            // when checkString is null.
            System.Text.RegularExpressions.Match mc = rg.Match(checkString);
			if (mc.Success)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 检查字符串是否匹配正则表达式
		/// </summary>
		/// <param name="checkString">待检查的文本</param>
		/// <param name="regString">正则表达式</param>
		/// <returns>检查成功返回true，检查不成功返回false</returns>
		public static bool CheckString(string checkString, string regString)
		{
			// Null text or pattern gives false instead of an exception; the pattern is not
			// anchored, so a match anywhere in the text counts.
			if (checkString == null || regString == null)
			{
				return false;
			}
			System.Text.RegularExpressions.Regex regx = new System.Text.RegularExpressions.Regex(regString);
			System.Text.RegularExpressions.Match match = regx.Match(checkString);
			if (match.Success)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 检查字符串的长度
		/// </summary>
		/// <param name="checkString">待检查的文本</param>		
		/// <param name="minLen">最小长度</param>
		/// <param name="maxLen">最大长度</param>
		/// <returns>检查成功返回true，检查不成功返回false</returns>
		public static bool CheckLength(string checkString,int minLen,int maxLen)
		{
			// A bound below 1 means no limit on that side. With a length of 3: (5,0) fails, (0,2)
			// fails, (1,5) passes, and (0,0) accepts any length. Null text throws when Length is
			// read.
			int length = checkString.Length;

			if (minLen < 1 && maxLen < 1)
			{
				return true;
			}
			if (minLen > 0 && maxLen > 0)
			{
				if (length >= minLen && length <= maxLen)
				{
					return true;
				}
			}
			else if (minLen > 0)
			{
				if (length >= minLen)
				{
					return true;
				}
			}
			else if (maxLen > 0)
			{
				if (length <= maxLen)
				{
					return true;
				}
			}
			return false;
		}

		public static string CleanString(string str)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();

			// Null or empty input returns an empty string; otherwise the trimmed text has quote
			// and angle brackets turned into HTML entities and '=' dropped.
			if (str != null && str != string.Empty)
			{
				str = str.Trim();

				for (int i = 0; i < str.Length; i++)
				{
					switch (str[i])
					{
						case '"':
							result.Append("&quot;");
							break;						
						case '<':
							result.Append("&lt;");
							break;						
						case '>':
							result.Append("&gt;");
							break;						
						case '=':
							break;						
						default:
							result.Append(str[i]);
							break;
					}
				}

				// These replacements run after escaping and in this order: "x and y" loses "and "
				// to become "x y", and removing spaces then gives "xy".
				result.Replace("'", "");
				result.Replace("=", "");
				result.Replace("and ", "");
				result.Replace(" ", "");
			}
			return result.ToString();
		}

		public static string FormatStrLen(string str)
		{
			return FormatStrLen(str, 28);
		}

		/// <summary>
		/// Text wider than len is cut to len-2 units and then gets an ellipsis and a space, so 30
		/// ASCII letters with len 28 become 26 letters plus "… ". A len of 0 or less leaves the
		/// text unchanged.
		/// </summary>
		public static string FormatStrLen(string str, int len)
		{
			string newStr = str;
			if (GetStrLen(str) > len && len > 0)
			{
				newStr = SubString(str, len - 2) + "… ";
			}
			return newStr;
		}

		/// <summary>
		/// "ab中" measures 4 units, because the Chinese character counts as two.
		/// </summary>
		public static int GetStrLen(string str)
		{
			int length = 0;
			foreach(char ch in str)
			{
				if (ch > 255)
				{
					length = length + 2;
				}
				else
				{
					length++;
				}
			}
			return length;
		}

		/// <summary>
		/// Keeps whole characters while the running width stays within length. For "a中b" with
		/// length 2, "a" reaches 1 and "中" would reach 3, so the result is "a". Text that fits is
		/// returned unchanged.
		/// </summary>
		public static string SubString(string str, int length)
		{
			int cur = 0;
			int count = 0;
			foreach(char ch in str)
			{
				if (ch > 255)
				{
					cur = cur + 2;
				}
				else
				{
					cur++;
				}
				if (cur > length)
				{
					str = str.Substring(0, count);
					break;
				}
				count++;
			}
			return str;
		}

		public static bool FileNameIsInvalid(string str)
		{
			// The character class holds \ / : * ? " < > and |. Finding any one of them anywhere in
			// the name returns true.
			string strRegex = @"[\\|/|:|\*|\?|""|<|>|\|]+";
			System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(strRegex);
			System.Text.RegularExpressions.Match mc = rg.Match(str);
			if (mc.Success)
			{
				return true;
			}
			return false;
		}

		public static string GetChineseSequence(int number)
		{
			string sequence = number.ToString();
			// Values outside 1 to 99 come back as plain digits.
			if (number < 1 || number > 99)
			{
				return sequence;
			}
			if (number < 10)
			{
				sequence = AppAssert.GetChineseBaseSequence(number);
			}
			else if (number == 10)
			{
				sequence = "十";
			}
			else if (number < 20)
			{
				// Numbers from 11 to 19 drop the leading "一", so 15 becomes "十五".
				sequence = "十" + AppAssert.GetChineseBaseSequence(number % 10);
			}
			else
			{
				// Units 0 map to an empty string, so 20 becomes "二十" and 35 becomes "三十五".
				sequence = AppAssert.GetChineseBaseSequence(number / 10) + "十" + AppAssert.GetChineseBaseSequence(number % 10);
			}
			return sequence;
		}

		/// <summary>
		/// Mapping 0 to an empty string lets GetChineseSequence drop the units of multiples of ten;
		/// any other value outside 0 to 9 falls back to its digits.
		/// </summary>
		private static string GetChineseBaseSequence(int number)
		{
			string sequence = number.ToString();
			switch(number)
			{
				case 0:
					sequence = "";
					break;

				case 1:
					sequence = "一";
					break;

				case 2:
					sequence = "二";
					break;

				case 3:
					sequence = "三";
					break;

				case 4:
					sequence = "四";
					break;

				case 5:
					sequence = "五";
					break;

				case 6:
					sequence = "六";
					break;

				case 7:
					sequence = "七";
					break;

				case 8:
					sequence = "八";
					break;

				case 9:
					sequence = "九";
					break;
			}
			return sequence;
		}

		public static string GetEnglishSequence(int number)
		{
			string sequence = number.ToString();
			if (number < 1 || number > 99)
			{
				return sequence;
			}
			if (number < 10)
			{
				sequence = AppAssert.GetEnglishBaseSequence(number);
			}
			else
			{
				if (number < 20)
				{
					switch(number)
					{
						case 10:
							sequence = "Tenth";
							break;

						case 11:
							sequence = "Eleventh";
							break;

						case 12:
							sequence = "Twelfth";
							break;

						case 13:
							sequence = "Thirteenth";
							break;

						case 14:
							sequence = "Fourteenth";
							break;

						case 15:
							sequence = "Fifteenth";
							break;

						case 16:
							sequence = "Sixteenth";
							break;

						case 17:
							sequence = "Seventeenth";
							break;

						case 18:
							sequence = "Eighteenth";
							break;

						case 19:
							sequence = "Nineteenth";
							break;
					}
				}
				else if (number % 10 == 0)
				{
					sequence = AppAssert.GetEnglishEntireTen(number, "");
				}
				else
				{
					// For 42, GetEnglishEntireTen(40,"base") turns "Fortieth" into "Forty", and
					// the lower-cased unit ordinal is appended, giving "Forty-second".
					sequence = AppAssert.GetEnglishEntireTen(number - number % 10, "base") + "-" + AppAssert.GetEnglishBaseSequence(number % 10).ToLower();
				}
			}
			return sequence;
		}

		private static string GetEnglishBaseSequence(int number)
		{
			string sequence = number.ToString();
			switch(number)
			{
				case 0:
					sequence = "";
					break;

				case 1:
					sequence = "First";
					break;

				case 2:
					sequence = "Second";
					break;

				case 3:
					sequence = "Third";
					break;

				case 4:
					sequence = "Fourth";
					break;

				case 5:
					sequence = "Fifth";
					break;

				case 6:
					sequence = "Sixth";
					break;

				case 7:
					sequence = "Seventh";
					break;

				case 8:
					sequence = "Eighth";
					break;

				case 9:
					sequence = "Ninth";
					break;
			}
			return sequence;
		}

		/// <summary>
		/// Only multiples of ten from 20 to 90 are mapped, and other numbers stay as digits. With
		/// type "base", "ieth" becomes "y", turning the ordinal "Twentieth" into the cardinal
		/// "Twenty".
		/// </summary>
		private static string GetEnglishEntireTen(int number, string type)
		{
			string sequence = number.ToString();
			switch(number)
			{
				case 20:
					sequence = "Twentieth";
					break;

				case 30:
					sequence = "Thirtieth";
					break;

				case 40:
					sequence = "Fortieth";
					break;

				case 50:
					sequence = "Fiftieth";
					break;

				case 60:
					sequence = "Sixtieth";
					break;

				case 70:
					sequence = "Seventieth";
					break;

				case 80:
					sequence = "Eightieth";
					break;

				case 90:
					sequence = "Ninetieth";
					break;
			}

			if (type == "base")
			{
				sequence = sequence.Replace("ieth","y");
			}
			return sequence;
		}

		public static string GetValueByNO(string valueString, string no)
		{
			if (String.IsNullOrEmpty(no))
			{
				return "";
			}

			// valueString holds '|'-separated no@value entries. The lookbehind anchors the key at
			// the start or just after '|', and Escape makes the key literal. In "1@red|12@blue",
			// key "12" yields "blue", and key "1" matches only "1@red|", because "12@" fails at
			// '2'.
			string strRegex = @"(?<=^|\|)(" + System.Text.RegularExpressions.Regex.Escape(no) + @"@[^\|]*\|?)";
			System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(strRegex);
			System.Text.RegularExpressions.Match mc = rg.Match(valueString);
			// A match must be longer than "no@", so a missing entry or an empty value both give an
			// empty string.
			if (mc.Value.Length > no.Length + 1)
				return mc.Value.Substring(no.Length + 1).Replace("|", "");
			return "";

		}

		public static string FormatDateTime(string datetime)
		{
			if (String.IsNullOrEmpty(datetime))
			{
				return "";
			}

			DateTime date = Convert.ToDateTime(datetime);
			// Hour, minute and second are never negative, so their sum is zero only at exact
			// midnight; that case shows the date alone. Unparsable text throws from
			// Convert.ToDateTime.
			if (date.Hour + date.Minute + date.Second == 0)
			{
				datetime = date.ToShortDateString();
			}
			else
			{
				datetime = date.ToShortDateString() + " " + date.ToShortTimeString();
			}

			return datetime;

		}

        /// <summary>
		/// 是否调试版本
		/// </summary>
		public static bool IsDebug()
		{
			string build;
			try
			{
				// True only when the executing assembly carries DebuggableAttribute with the JIT
				// optimizer disabled; a missing attribute or any exception gives false.
				object[] objs = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Diagnostics.DebuggableAttribute),false);
				bool isDebug = (objs.Length > 0) && ((System.Diagnostics.DebuggableAttribute)objs[0]).IsJITOptimizerDisabled;
				build = (isDebug) ? "Debug" : "Release";
			}
			catch
			{
				build = "<error>";
			}
			if (build == "Debug")
				return true;
			else
				return false;
		}

	}
}
