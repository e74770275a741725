/*
 * Date helpers that mostly parse strings with Convert.ToDateTime. All four DateDiff overloads end
 * in the DateTime overload with the time-only flag, and the string forms return 0 when either side
 * is empty. Month, quarter and year differences are approximate, built from 30-day and 365-day
 * blocks. CompareTime and IsDate catch parse errors instead of throwing. GetDateTime writes dates
 * without zero padding, and GetWeekIndex numbers Monday 1 through Sunday 7.
 */
using System;

namespace EmailNotify
{
	/// <summary>
	/// AppDate 的摘要说明。
	/// </summary>
	public class AppDate
	{

		public enum DateInterval
		{
			Second, Minute, Hour, Day, Week, Month, Quarter, Year
		}

		/// <summary>
		/// 比较时间差值
		/// </summary>
		/// <param name="Interval">比较时间类型</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		public static int DateDiff(DateInterval Interval,string StartTime,string EndTime)
		{
			return DateDiff(Interval,StartTime,EndTime,false);
		}

		/// <summary>
		/// 比较时间差值
		/// </summary>
		/// <param name="Interval">比较时间类型</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <param name="CompareTimeOnly">是否只比较时间</param>
		public static int DateDiff(DateInterval Interval,string StartTime, string EndTime, bool CompareTimeOnly)
		{
			if (!String.IsNullOrEmpty(StartTime) && !String.IsNullOrEmpty(EndTime))
			{
				return AppDate.DateDiff(Interval,Convert.ToDateTime(StartTime), Convert.ToDateTime(EndTime), CompareTimeOnly);
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 比较时间差值
		/// </summary>
		/// <param name="Interval">比较时间类型</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		public static int DateDiff(DateInterval Interval,DateTime StartTime,DateTime EndTime)
		{
			return DateDiff(Interval,StartTime,EndTime,false);
		}

		/// <summary>
		/// 比较时间差值
		/// </summary>
		/// <param name="Interval">比较时间类型</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <param name="CompareTimeOnly">是否只比较时间</param>
		public static int DateDiff(DateInterval Interval,DateTime StartTime, DateTime EndTime, bool CompareTimeOnly)
		{
			long lngDateDiff = 0;
			if (CompareTimeOnly)
			{
				// Both values are moved onto one shared date, so only the time of day counts;
				// milliseconds are dropped.
				StartTime = new DateTime(2000,1,1,StartTime.Hour,StartTime.Minute,StartTime.Second);
				EndTime = new DateTime(2000,1,1,EndTime.Hour,EndTime.Minute,EndTime.Second);
			}
			if (Interval == DateInterval.Day)
			{
				// Truncating to midnight counts calendar days, so 23:59 to 00:01 of the next day
				// gives 1.
				StartTime = new DateTime(StartTime.Year,StartTime.Month,StartTime.Day,0,0,0);
				EndTime = new DateTime(EndTime.Year,EndTime.Month,EndTime.Day,0,0,0);
			}
			// Each case truncates toward zero and is negative when EndTime precedes StartTime; 13
			// days give 1 week.
			TimeSpan ts = new TimeSpan(EndTime.Ticks - StartTime.Ticks);
			switch(Interval)
			{
				case DateInterval.Second:
					lngDateDiff = (long)ts.TotalSeconds;
					break;
				case DateInterval.Minute:
					lngDateDiff = (long)ts.TotalMinutes;
					break;
				case DateInterval.Hour:
					lngDateDiff = (long)ts.TotalHours;
					break;
				case DateInterval.Day:
					lngDateDiff = ts.Days;
					break;
				case DateInterval.Week:
					lngDateDiff = ts.Days / 7;
					break;
				case DateInterval.Month:
					lngDateDiff = ts.Days / 30;
					break;
				case DateInterval.Quarter:
					// 89 days are 2 whole months and 0 quarters; 90 days make 1 quarter.
					lngDateDiff = (ts.Days / 30) / 3;
					break;
				case DateInterval.Year:
					lngDateDiff = ts.Days / 365;
					break;
			}
			// The cast keeps the low 32 bits in the default unchecked context, so a seconds
			// difference beyond about 68 years wraps.
			return (int)lngDateDiff;
		}

		/// <summary>
		/// 是否有效时间
		/// </summary>
		/// <param name="date">待检查的文本</param>		
		public static bool IsDate(string date)
		{
			try
			{
				// Convert.ToDateTime returns DateTime.MinValue for null, so a null argument
				// reports true.
				Convert.ToDateTime(date);
				return true;
			}  
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 当前日期和时间
		/// </summary>
		public static string GetDateTime()
		{
			return GetDateTime(null);
		}

		/// <summary>
		/// 当前日期和时间
		/// </summary>
		public static string GetDateTime(string datetime)
		{
			DateTime dt;
			// Null or empty text means the current local time.
			if (String.IsNullOrEmpty(datetime))
			{
				dt = DateTime.Now;
			}
			else
			{
				dt = Convert.ToDateTime(datetime);
			}
			return GetDateTime(dt);
		}

		/// <summary>
		/// 返回指定日期和时间
		/// </summary>
		public static string GetDateTime(DateTime dt)
		{
			// Parts are not zero-padded, so 9:07:05 is written as "9:7:5".
			string date = dt.Year + "-" + dt.Month + "-" + dt.Day + " " ;
			date = date + dt.Hour + ":" + dt.Minute + ":" + dt.Second;			
			return date;
		}

		/// <summary>
		/// 比较两个时间，类型为'd'时只比较日期
		/// </summary>
		public static int CompareTime(char type,string t1,string t2)
		{
			int compareResult = 0;
			try
			{
				// Empty or unparsable input returns 0, which cannot be told apart from equal
				// times.
				if (String.IsNullOrEmpty(t1) || String.IsNullOrEmpty(t2))
				{
					return 0;
				}
				DateTime tem1 = Convert.ToDateTime(t1);
				DateTime tem2 = Convert.ToDateTime(t2);
				switch(type)
				{
					case 'd':
						// Type 'd' round-trips through ToShortDateString to drop the time; any
						// other char compares full values.
						tem1 = Convert.ToDateTime(tem1.ToShortDateString());
						tem2 = Convert.ToDateTime(tem2.ToShortDateString());
						break;
				}
				compareResult = DateTime.Compare(tem1,tem2);
			}
			catch
			{
			}
			return compareResult;
		}

		/// <summary>
		/// 根据年月日判断星期几
		/// </summary>
		public static int GetWeekIndex(int year,int month,int day)
		{
			var weekIndex = 0;
			// Unlike DayOfWeek, where Sunday is 0, Sunday maps to 7 here. An invalid year, month
			// or day throws from the DateTime constructor.
			DateTime d = new DateTime(year,month,day);
			switch(d.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					weekIndex = 7;
					break;
				case DayOfWeek.Monday:
					weekIndex = 1;
					break;
				case DayOfWeek.Tuesday:
					weekIndex = 2;
					break;
				case DayOfWeek.Wednesday:
					weekIndex = 3;
					break;
				case DayOfWeek.Thursday:
					weekIndex = 4;
					break;
				case DayOfWeek.Friday:
					weekIndex = 5;
					break;
				case DayOfWeek.Saturday:
					weekIndex = 6;
					break;
			}
			return weekIndex;
		}
		
	}
}
