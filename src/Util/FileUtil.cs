/*
 * Wraps System.IO for file and folder checks, UTF-8 text and raw byte writes, text reads,
 * recursive deletes and two recursive folder copies. Both WriteFile overloads create any missing
 * parent folder and then open the file with FileMode.Create, which replaces an existing file. The
 * two copy methods differ: CopyDirectory overwrites files in the target and refuses a target
 * inside the source, while CopyFolderTo keeps files already present in the target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PushPlatform.Common.Util
{
    public class FileUtil
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="fullpath"></param>
        /// <returns></returns>
        public static bool Exists(string fullpath)
        {
            return File.Exists(fullpath);
        }

        /// <summary>
        /// 文件夹是否存在
        /// </summary>
        /// <param name="folderPath">文件夹路径</param>
        /// <param name="isCreate">如不存在是否创建</param>
        /// <returns></returns>
        public static bool ExistsPath(string folderPath, bool isCreate = false)
        {
            // The returned value is the state found before any creation, so a folder created here
            // still yields false.
            bool res = Directory.Exists(folderPath);
            if (!res && isCreate)
            {
                Directory.CreateDirectory(folderPath);
            }
            return res;
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="savePath">保存路径</param>
        public static void CreateDirectory(string savePath)
        {
            Directory.CreateDirectory(savePath);
        }

        /// <summary>
        /// 删除路径文件夹
        /// </summary>
        /// <param name="path">路径</param>
        public static void DeleteDirectory(string path)
        {
            // A null or empty path is ignored, and an existing folder is removed together with all
            // of its files and subfolders.
            if (StringUtil.IsNullOrEmpty(path)) return;
            if (System.IO.Directory.Exists(path))
            {
                System.IO.Directory.Delete(path, true);
            }
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="path">保存路径</param>
        /// <param name="content">文本内容</param>
        public static void WriteFile(string path, string content)
        {
            var info = new FileInfo(path);
            // DirectoryName is the parent folder of the path; creating it first keeps the
            // FileStream below from failing on a missing folder.
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                using (var streamWriter = new StreamWriter(fileStream, Encoding.UTF8))
                {
                    streamWriter.Write(content);
                    streamWriter.Flush();
                }
            }
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="path">保存路径</param>
        /// <param name="stream">内容</param>
        public static void WriteFile(string path, MemoryStream stream)
        {
            var info = new FileInfo(path);
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
            {
                // ToArray copies the whole stream contents regardless of its current Position, so
                // the caller need not rewind it.
                var buff = stream.ToArray();
                fileStream.Write(buff, 0, buff.Length);
            }
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static string ReadFile(string path)
        {
            string str = string.Empty;
            // The reader is closed in finally so the file handle is released even when reading
            // throws; a missing file throws from this constructor.
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            try
            {
                str = sr.ReadToEnd();
            }
            finally
            {
                sr.Close();
            }

            return str;
        }

        /// <summary>
        /// //C#拷贝整个文件夹到另一个
        /// </summary>
        /// <param name="srcDir"></param>
        /// <param name="tgtDir"></param>
        public static void CopyDirectory(string srcDir, string tgtDir)
        {
            var source = new DirectoryInfo(srcDir);
            var target = new DirectoryInfo(tgtDir);

            // Both paths end in exactly one separator, so the case-insensitive prefix test
            // compares whole folder names: a source of C:\a\ matches a target of C:\a\b\ but not
            // one of C:\ab\.
            var sourcePath = source.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var targetPath = target.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (targetPath.StartsWith(sourcePath, StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception("父目录不能拷贝到子目录！");
            }

            // A missing source returns silently, but only after the nesting test above has passed.
            if (!source.Exists)
            {
                return;
            }

            if (!target.Exists)
            {
                target.Create();
            }

            var files = source.GetFiles();

            for (var i = 0; i < files.Length; i++)
            {
                // Existing target files are overwritten, and the target path is joined with a
                // backslash.
                File.Copy(files[i].FullName, target.FullName + @"\" + files[i].Name, true);
            }

            var dirs = source.GetDirectories();

            for (var j = 0; j < dirs.Length; j++)
            {
                // Each subfolder recurses under the same rules, so the nesting test and the target
                // folder creation repeat at every level.
                CopyDirectory(dirs[j].FullName, target.FullName + @"\" + dirs[j].Name);
            }
        }

        /// <summary>
        /// 源文件夹信息拷贝到目标文件夹（递归拷贝）
        /// </summary>
        /// <param name="directorySource">源文件夹目录</param>
        /// <param name="directoryTarget">目标文件夹目录</param>
        public static void CopyFolderTo(string directorySource, string directoryTarget)
        {
            //如果目标文件夹不存在则创建文件夹
            if (!Directory.Exists(directoryTarget))
                Directory.CreateDirectory(directoryTarget);

            //获取目录下（不包含子目录）的文件并拷贝到目标目录
            var directory = new DirectoryInfo(directorySource);
            // GetFiles returns only the files directly inside the source; deeper files are reached
            // through the recursion below.
            var arrayFile = directory.GetFiles();
            // A file whose name already exists in the target is left as it is, so repeated calls
            // merge rather than overwrite.
            foreach (var item in arrayFile)
            {
                //目标目录下不存在此文件则进行拷贝
                if (!File.Exists(Path.Combine(directoryTarget, item.Name)))
                    item.CopyTo(Path.Combine(directoryTarget, item.Name));
            }

            //递归拷贝子目录
            var arrayDirectory = directory.GetDirectories();
            foreach (var item in arrayDirectory)
            {
                // Each call creates its own target folder first, so subfolders are created on the
                // way down before any of their files are copied.
                CopyFolderTo(Path.Combine(directorySource, item.Name), Path.Combine(directoryTarget, item.Name));
            }
        }
    }
}
