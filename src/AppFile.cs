/*
 * Static helpers over System.IO for files and folders: existence checks, delete, move and copy
 * with optional overwrite, path parts, timestamps and sizes turned into strings, whole-file text
 * read and write, and recursive folder creation and copying. The text helpers build on each other:
 * InsertAtHead reads through ReadFile and rewrites through WriteLine in overwrite mode, so both
 * sides use Encoding.Default. The plain file and folder operations let System.IO exceptions reach
 * the caller, while WriteLine, InsertAtHead and the timestamp methods catch failures and return
 * false or an empty string. The executable root comes from a "path=" entry in Program.command when
 * one is present, and otherwise from the executable's own folder.
 */
using System;
using System.Windows.Forms;

namespace EmailNotify
{
    public class AppFile
    {
        public AppFile()
        {

        }
        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        public static bool FileExists(string filePath)
        {
            return System.IO.File.Exists(filePath);
        }
        /// <summary>
        /// 删除文件，需要有异常处理
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            System.IO.File.Delete(filePath);
        }
        /// <summary>
        /// 移动文件，需要有异常处理
        /// </summary>
        public static void MoveFile(string sourcePath, string destPath)
        {
            System.IO.File.Move(sourcePath, destPath);
        }
        /// <summary>
        /// 移动文件，需要有异常处理
        /// </summary>
        public static void MoveFile(string sourcePath, string destPath, bool overwrite)
        {

            // The source is checked before the destination is touched, so a missing source throws
            // without deleting an existing destination file.
            if (!System.IO.File.Exists(sourcePath))
            {
                throw new Exception("source file not exists");
            }
            if (System.IO.File.Exists(destPath))
            {
                if (overwrite)//如果覆盖
                {
                    // The two-argument File.Move refuses an existing target, so with overwrite the
                    // destination is deleted first; without overwrite the method throws instead.
                    System.IO.File.Delete(destPath);//删除文件
                }
                else
                {
                    throw new Exception("file already exists!");
                }
            }
            System.IO.File.Move(sourcePath, destPath);
        }
        /// <summary>
        /// 复制文件到指定
        /// </summary>
        public static void CopyFile(string sourcePath, string destPath)
        {
            // This overload replaces an existing destination file by passing overwrite as true.
            CopyFile(sourcePath, destPath, true);
        }
        /// <summary>
        /// 复制文件到指定
        /// </summary>
        public static void CopyFile(string sourcePath, string destPath, bool overwrite)
        {
            System.IO.File.Copy(sourcePath, destPath, overwrite);
        }
        /// <summary>
        /// 获取文件的名字
        /// </summary>
        public static string GetFileName(string filePath)
        {
            return System.IO.Path.GetFileName(filePath);
        }
        /// <summary>
        /// 获取文件的扩展名
        /// </summary>
        public static string GetExtension(string filePath)
        {
            // Every dot is stripped from the extension, so "report.txt" gives "txt", "a.tar.gz"
            // gives "gz" and a name without an extension gives an empty string.
            return System.IO.Path.GetExtension(filePath).Replace(".", "");
        }
        /// <summary>
        /// 获取文件的名字不带扩展名
        /// </summary>
        public static string GetFileNameWithoutExtension(string filePath)
        {
            return System.IO.Path.GetFileNameWithoutExtension(filePath);
        }

        /// <summary>
        /// Returns the last write time as year/month/day hour:minute:second, or an empty string
        /// when the file does not exist.
        /// </summary>
        public static string GetFileWriteTime(string filePath)
        {
            string dateTime = "";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
                DateTime dt = fi.LastWriteTime;
                // The fields are joined without zero padding, so a minute value of 7 prints as "7"
                // rather than "07".
                dateTime = dt.Year + "/" + dt.Month + "/" + dt.Day + " ";
                dateTime = dateTime + dt.Hour + ":" + dt.Minute + ":" + dt.Second;
            }
            return dateTime;
        }
        /// <summary>
        /// 重命名文件
        /// </summary>
        public static void ReNameFile(string filePath, string destFilePath)
        {
            System.IO.File.Move(filePath, destFilePath);
        }

        /// <summary>
        /// 获取文件大小和单位
        /// </summary>
        /// <param name="size">文件大小，单位为字节</param>
        public static string GetFileSizeAndUnit(Int64 size)
        {
            string fileSize;
            double fSize = Convert.ToDouble(size);
            // Picks the unit by size: 512 gives "512 Bytes", 1536 gives 1536/1024 = 1.5 and "1.5
            // KB", and 1048576 gives "1 MB".
            if (fSize < 1024)
            {
                // Zero is special-cased because the "#,###.#" pattern has no required digit and
                // would format 0 as an empty string.
                if (fSize == 0)
                {
                    fileSize = "0 Bytes";
                }
                else
                {
                    fileSize = string.Format("{0:#,###.#}", fSize) + " Bytes";
                }
            }
            else
            {
                if (fSize < 1024 * 1024)
                {
                    fSize = fSize / 1024;
                    fileSize = string.Format("{0:#,###.#}", fSize) + " KB";
                }
                else
                {
                    // There is no larger unit, so anything of 1 MB or more stays in MB: 2147483648
                    // bytes gives 2048 and "2,048 MB", with the group separator taken from the
                    // current culture.
                    fSize = fSize / (1024 * 1024);
                    fileSize = string.Format("{0:#,###.#}", fSize) + " MB";
                }
            }
            return fileSize;
        }

        /// <summary>
        /// 读取文本文件,文件不存在时返回空字符串
        /// </summary>
        /// <returns>文件文本</returns>
        public static string ReadFile(string filePath)
        {
            // Returns the whole file as one string, or an empty string when the file does not
            // exist.
            System.IO.StreamReader sr = null;
            try
            {
                bool isExist = System.IO.File.Exists(filePath);
                if (!isExist)
                {
                    // On this early return sr is still null, so the Close call in finally throws
                    // and the empty catch below absorbs it.
                    return "";
                }
                // Encoding.Default matches the encoding WriteLine uses, so text written by this
                // class reads back unchanged.
                sr = new System.IO.StreamReader(filePath, System.Text.Encoding.Default);
                return sr.ReadToEnd();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                try
                {
                    sr.Close();
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// 写入文本文件
        /// </summary>
        ///  <param name="filePath" type="string">要读取文件的绝对路径</param>
        ///  <param name="text" type="String">要写入文件的文本</param>
        ///  <returns>bool</returns>
        public static bool WriteLine(string filePath, string text)
        {
            // This overload passes overWrite as false, so the text is appended to the end of an
            // existing file.
            return WriteLine(filePath, text, false);
        }
        /// <summary>
        /// 写入文本文件,重载此方法可以选择是否覆盖原文件
        /// </summary>
        ///  <param name="filePath" type="string">要读取文件的绝对路径</param>
        ///  <param name="text" type="string">要写入文件的文本</param>
        ///  <param name="overWrite" type="bool">是否覆盖原文件</param>
        ///  <returns>bool</returns>
        public static bool WriteLine(string filePath, string text, Boolean overWrite)
        {
            System.IO.StreamWriter sr = null;
            try
            {
                // The second argument is the append flag, so overWrite true truncates the file and
                // false appends; a line terminator is added after text either way.
                sr = new System.IO.StreamWriter(filePath, !overWrite, System.Text.Encoding.Default);
                sr.WriteLine(text);
            }
            catch
            {
                // Any failure to open or write becomes false; the finally block still runs before
                // the method returns.
                return false;
            }
            finally
            {
                try
                {
                    // When the constructor threw, sr is null and Close fails; the empty catch
                    // keeps that from replacing the false result.
                    sr.Close();
                }
                catch
                {

                }
            }
            return true;
        }
        /// <summary>
        /// 插入文本
        /// </summary>
        /// <returns>是否成功</returns>
        public static Boolean InsertAtHead(string filePath, string text)
        {
            try
            {
                string fileText = ReadFile(filePath);
                // Trailing CR and LF characters are trimmed from the old content. With file
                // content "a" plus a line break and text "b", the file is rewritten as "b", a line
                // break, "a", and the break WriteLine adds.
                fileText = fileText.TrimEnd("\n\r".ToCharArray());
                text += Environment.NewLine;
                text += fileText;

                // Writes in overwrite mode, so the old content survives only through the string
                // built above; a missing file is treated as empty and ends up holding just the new
                // text.
                if (!WriteLine(filePath, text, true))
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取文件的字节数
        /// </summary>
        /// <param name="filePath">物理文件路径</param>
        public static long GetFileSize(string filePath)
        {
            long fileSize = 0;
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
            if (fileInfo.Exists)
            {
                fileSize = fileInfo.Length;
            }
            return fileSize;
        }

        //文件夹

        /// <summary>
        /// 创建文件夹任意级
        /// </summary>
        public static bool CreateFolder(string folderPath)
        {
            // Returns false only for a null or empty path; an existing folder counts as success.
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }
            if (System.IO.Directory.Exists(folderPath))
            {
                return true;
            }
            // Missing ancestors are created first by recursing on the parent, which walks upward
            // until an existing folder is reached and then creates each level on the way back.
            while (!System.IO.Directory.Exists(System.IO.Directory.GetParent(folderPath).FullName))
            {
                CreateFolder(System.IO.Directory.GetParent(folderPath).FullName);
            }
            System.IO.Directory.CreateDirectory(folderPath);
            return true;
        }
        /// <summary>
        /// 判断文件夹是否存在
        /// </summary>
        public static bool FolderExists(string folderPath)
        {
            return System.IO.Directory.Exists(folderPath);
        }
        /// <summary>
        /// 删除文件夹
        /// </summary>
        public static void DeleteFolder(string folderPath)
        {
            if (!System.IO.Directory.Exists(folderPath))
            {
                return;
            }
            // Deletes recursively, contents included; a folder that does not exist is silently
            // skipped.
            System.IO.Directory.Delete(folderPath, true);
        }
        /// <summary>
        /// 移动文件夹
        /// </summary>
        public static void MoveFolder(string sourcePath, string destPath)
        {
            // This overload uses overwrite false, so an existing destination folder makes it
            // throw.
            MoveFolder(sourcePath, destPath, false);
        }
        /// <summary>
        /// 移动文件夹
        /// </summary>
        public static void MoveFolder(string sourcePath, string destPath, bool overwrite)
        {
            // Doubled backslashes are collapsed before comparing, so two spellings of the same
            // folder are treated as equal and the call does nothing at all.
            if (sourcePath.Replace("\\\\", "\\") != destPath.Replace("\\\\", "\\"))
            {
                if (!System.IO.Directory.Exists(sourcePath))
                {
                    throw new Exception("source folder not exists");
                }
                if (System.IO.Directory.Exists(destPath))
                {
                    if (overwrite)//如果覆盖
                    {
                        // Only reached with overwrite true, so the existing destination and
                        // everything in it is deleted before the move.
                        System.IO.Directory.Delete(destPath, overwrite);//删除文件夹
                    }
                    else
                    {
                        throw new Exception("folder already exists!");
                    }
                }
                System.IO.Directory.Move(sourcePath, destPath);
            }
        }
        public static void CopyFolder(string sourcePath, string destPath)
        {
            // This overload uses overwrite false, so it throws when the destination folder already
            // exists.
            CopyFolder(sourcePath, destPath, false);
        }


        /// <summary>
        /// 复制文件到指定文件夹
        /// </summary>
        public static void CopyFolder(string sourcePath, string destPath, bool overwrite)
        {


            System.IO.DirectoryInfo sDir = new System.IO.DirectoryInfo(sourcePath);
            System.IO.DirectoryInfo dDir = new System.IO.DirectoryInfo(destPath);
            if (sDir.Exists == false)
            {
                // A missing source folder returns without copying anything or raising an error.
                return;
            }
            if (dDir.Exists == false)
            {
                // An absent destination is created; an existing one is merged into only when
                // overwrite is true.
                dDir.Create();
            }
            else if (overwrite == false)
            {
                throw new Exception("folder already exists");
            }
            System.IO.FileInfo[] files = sDir.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                // Files are always copied with overwrite true, so inside a merged destination,
                // files with matching names are replaced.
                System.IO.File.Copy(files[i].FullName, dDir.FullName + "\\" + files[i].Name, true);
            }
            System.IO.DirectoryInfo[] dirs = sDir.GetDirectories();
            for (int j = 0; j < dirs.Length; j++)
            {
                // Recurses for each subfolder with the same overwrite flag; under a newly created
                // destination these subfolders do not exist yet, so overwrite false never triggers
                // the exception below the top level.
                CopyFolder(dirs[j].FullName, dDir.FullName + "\\" + dirs[j].Name, overwrite);
            }

        }
        /// <summary>
        /// 重命名文件夹
        /// </summary>
        public static void ReNameFolder(string folderPath, string destFolderPath)
        {

            System.IO.Directory.Move(folderPath, destFolderPath);
        }
        /// <summary>
        /// 获得其父目录
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static string GetParentFolder(string folderPath)
        {

            // Paths of three characters or fewer, such as a drive root like "C:\", come back
            // unchanged, as does any path whose parent is null.
            if (folderPath.Length > 3 && System.IO.Directory.GetParent(folderPath) != null)
            {
                return System.IO.Directory.GetParent(folderPath).FullName;
            }
            else
            {
                return folderPath;
            }

        }

        /// <summary>
        /// 获取本机文件或文件夹时间  添加时间格式的功能
        /// </summary>
        public static string GetLocalFileTime(string path)
        {
            // Type 3 selects the last write time.
            return GetLocalFileTime(path, 3);
        }
        /// <summary>
        /// 获取本机文件或文件夹时间  添加时间格式的功能
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="type">类型1创建时间,2访问时间,3修改时间</param>
        public static string GetLocalFileTime(string path, int type)
        {
            try
            {
                string fileTime = "";
                // A directory is checked before a file, and a path that is neither gives an empty
                // string.
                if (System.IO.Directory.Exists(path))
                {//文件夹
                    System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(path);
                    // Type 1 reads creation time, type 2 last access time, and any other value
                    // falls through to last write time.
                    if (type == 1)
                    {
                        fileTime = AppDate.GetDateTime(directoryInfo.CreationTime);
                    }
                    else if (type == 2)
                    {
                        fileTime = AppDate.GetDateTime(directoryInfo.LastAccessTime);
                    }
                    else
                    {
                        fileTime = AppDate.GetDateTime(directoryInfo.LastWriteTime);
                    }

                }
                else if (System.IO.File.Exists(path))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                    if (fileInfo != null)
                    {
                        if (type == 1)
                        {
                            fileTime = AppDate.GetDateTime(fileInfo.CreationTime);
                        }
                        else if (type == 2)
                        {
                            fileTime = AppDate.GetDateTime(fileInfo.LastAccessTime);
                        }
                        else
                        {
                            fileTime = AppDate.GetDateTime(fileInfo.LastWriteTime);
                        }
                    }
                }
                return fileTime;
            }
            catch (Exception)
            {

                // Any failure while reading or formatting the time is reported as an empty string.
                return "";
            }
        }
        /// <summary>
        /// 设置本机文件或文件夹时间
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="datetime">日期时间字符串</param>
        public static bool SetLocalFileTime(string path, string datetime)
        {
            // Type 3 sets the last write time.
            return SetLocalFileTime(path, datetime, 3);
        }
        /// <summary>
        /// 设置本机文件或文件夹时间
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="datetime">日期时间字符串</param>
        /// <param name="type">类型1创建时间,2访问时间,3修改时间</param>
        public static bool SetLocalFileTime(string path, string datetime, int type)
        {
            try
            {
                // The text is parsed with Convert.ToDateTime under the current culture; text that
                // does not parse is caught below and gives false.
                DateTime dt = Convert.ToDateTime(datetime);
                if (System.IO.Directory.Exists(path))
                {//文件夹
                    System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(path);
                    // Type 1 sets creation time, type 2 last access time, and any other value sets
                    // last write time.
                    if (type == 1)
                    {
                        directoryInfo.CreationTime = dt;
                    }
                    else if (type == 2)
                    {
                        directoryInfo.LastAccessTime = dt;
                    }
                    else
                    {
                        directoryInfo.LastWriteTime = dt;
                    }
                    return true;
                }
                else if (System.IO.File.Exists(path))
                {//文件

                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                    if (fileInfo != null)
                    {
                        if (type == 1)
                        {
                            fileInfo.CreationTime = dt;
                        }
                        else if (type == 2)
                        {
                            fileInfo.LastAccessTime = dt;
                        }
                        else
                        {
                            fileInfo.LastWriteTime = dt;
                        }
                        return true;
                    }
                }
                // A path that is neither a directory nor a file gives false without changing
                // anything.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 取得可执行文件路径
        /// </summary>
        public static string GetCurrentExePath()
        {
            return Application.ExecutablePath;
        }
        /// <summary>
        /// 得到当前可执行文件根目录
        /// </summary>
        public static string GetCurExeRootPath()
        {
            string curExeRootPath = "";
            // Program.command is read as "|"-separated entries; when any of them contains "path=",
            // that entry decides the root instead of the executable's location.
            if (Program.command.IndexOf("path=") > -1)
            {
                string[] commands = Program.command.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < commands.Length; i++)
                {
                    if (commands[i].IndexOf("path=") > -1)
                    {
                        // Drops the first five characters, so "x|path=D:\mail|y" gives "D:\mail";
                        // if several entries match, the last one wins.
                        curExeRootPath = commands[i].Substring(5);
                    }
                }
            }
            else
            {
                curExeRootPath = Application.ExecutablePath;
                // Cuts at the last directory separator, so the result is the executable's folder
                // without a trailing separator.
                int strIndex = curExeRootPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                curExeRootPath = curExeRootPath.Substring(0, strIndex);
            }
            return curExeRootPath;

        }
        public static string GetFileVersion(string FilePath)
        {

            if (!FileExists(FilePath))
            {
                return "";
            }
            System.Diagnostics.FileVersionInfo v = System.Diagnostics.FileVersionInfo.GetVersionInfo(FilePath);
            return string.Format("{0}.{1}.{2}.{3}", v.FileMajorPart, v.FileMinorPart, v.FileBuildPart, v.FilePrivatePart);

        }

    }
}
