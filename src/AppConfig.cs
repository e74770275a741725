/*
 * Process-wide settings are kept in static fields that stay empty until SetInitValue fills them.
 * SetInitValue chooses per-language page paths by language ID, prefixes each with the decoded
 * root, and records the Base64-encoded machine symbol. The GetConfig and SetConfig overloads read
 * and write named values through AppXML in config.cfg beside the executable; the one-name forms
 * use the "Default" section.
 */
using System;

namespace EmailNotify
{
	/// <summary>
	/// AppConfig 的摘要说明。
	/// </summary>
	public class AppConfig
	{
		/// <summary>
		/// Computed once when the type initializes, from the executable's root path.
		/// </summary>
		private static string cfgPath = AppFile.GetCurExeRootPath() + @"\config.cfg";		
		private static string RootUrl = "CdlpUniwbyF46IGdElJyHsOfT2bCrNxiTPjC1wRyuxIsJEkUPnQhdm0GdElJyHsOfT3d";
		
		public static string QQ = "";
		public static string MSN = "";
		public static string Email = "";
		public static string Website = "";
		public static string OrderPage = "";
		public static string IntroPage = "";
		public static string ADPage = "";
		public static string CheckUpdatePage = "";
		public static string ProductVersion = "";
		public static string SoftSymbol = "";
		public static bool EnableUpdate = false;
		public static int MaxDay = 0;
        public static int PromptOuttimeDay = 0;
		public static string FirstTime = "";		
        public static string ForbidHardSN = "";
		public static string MachineCode = "";
        public static string CustomerNume = "";
        public static string SerialNumber = "";
        public static string ReleaseDate = "";
        public static string Version
        {
            get
            {
                return System.Windows.Forms.Application.ProductVersion;
            }
        }
		public static void SetInitValue()
		{
			if (AppLang.GetLangID() == 1)
			{
				QQ = AppEncrypt.Base64.Decrypt("");
				MSN = AppEncrypt.Base64.Decrypt("");
				Email = AppEncrypt.Base64.Decrypt("");
				Website = @"/cn/";	
				OrderPage = @"/cn/emailnotifier.htm#purchase";
				IntroPage = @"/cn/emailnotifier.htm?eg";
				ADPage = AppEncrypt.Base64.Decrypt("");
			}
			else 
			{
				QQ = ("");
				MSN = AppEncrypt.Base64.Decrypt("");
				Email = AppEncrypt.Base64.Decrypt("");
				Website = @"/en/";	
				OrderPage = @"/en/emailnotifier.htm#purchase";
				IntroPage = @"/en/emailnotifier.htm?eg";
				ADPage = AppEncrypt.Base64.Decrypt("");
			}
			
			// Decoded before the concatenations below, so every page URL starts with the same
			// root.
			RootUrl = AppEncrypt.Base64.DecryptOrEmpty(RootUrl);
			CheckUpdatePage = AppEncrypt.Base64.Decrypt("");
			
			Website = RootUrl + Website;
			OrderPage = RootUrl + OrderPage;
			IntroPage = RootUrl + IntroPage;
			CheckUpdatePage = RootUrl + CheckUpdatePage;
			ADPage = RootUrl + ADPage;

			ProductVersion = System.Windows.Forms.Application.ProductVersion;
			SoftSymbol = "EML";
			EnableUpdate = false;
			// If the decoded text is not an integer, TryParse leaves MaxDay at 0.
			int.TryParse(AppEncrypt.Base64.Decrypt(""), out MaxDay);
            PromptOuttimeDay = 1000;
			FirstTime = AppEncrypt.Base64.Decrypt("");
			ForbidHardSN = "";
			MachineCode = AppComputer.GetSymbol();
            // The {2} placeholder takes the plain machine symbol. Only afterwards is MachineCode
            // replaced by its Base64 form.
            CheckUpdatePage = CheckUpdatePage.Replace("{2}", MachineCode);		
			if (!String.IsNullOrEmpty(MachineCode))
			{
				MachineCode = AppEncrypt.Base64.Encrypt(MachineCode);
			}
			ReleaseDate = "2023-1-1";
            CustomerNume = "";
            SerialNumber = "";
		}

		public static string GetConfig(string name)
		{
			return AppXML.DocRead(cfgPath,"Default",name);
		}

		public static string GetConfig(string key,string name)
		{
			return AppXML.DocRead(cfgPath,key,name);
		}

		public static void SetConfig(string name,string value)
		{
			AppXML.DocWrite(cfgPath,"Default",name,value);
		}

		public static void SetConfig(string key,string name,string value)
		{
			AppXML.DocWrite(cfgPath,key,name,value);
		}

		/// <summary>
		/// 账号的 mem 是否含有当前登录密码及该账号的密码
		/// </summary>
		public static bool MemHoldsLoginPassword(string mem,string pwd)
		{
			// The stored value is decoded twice, and all three strings are wrapped in '#' so
			// IndexOf matches whole entries. A mem decoding to "p1#p2" becomes "#p1#p2#", which
			// contains "#p1#" and "#p2#" but not "#p#".
			string symbol = "#" + AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname,"value"))) + "#";
			mem = "#" + AppEncrypt.Base64.Decrypt(mem) + "#";
			pwd = "#" + AppEncrypt.Base64.Decrypt(pwd) + "#";
            if (mem.IndexOf(symbol) > -1 && mem.IndexOf(pwd) > -1)
            {
                return true;
            }
            return false;

		}
	}
}
