using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace VTSoft.Utility
{
    /// <summary>Saves an uploaded picture into a folder of the site; path + newFileName is then its address.</summary>
    public class FileUpByMapPath
    {
        private static readonly string[] pictureTypes = { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };
        private readonly string folder;
        private readonly bool createFolder;

        /// <summary>The folder's address ("/uploadProducts/").</summary>
        public string path { get; private set; }
        /// <summary>The name the last saved file got.</summary>
        public string newFileName { get; private set; }
        /// <summary>What the last SaveFile did, to show the user.</summary>
        public string ErrorMsg { get; private set; }

        /// <param name="folder">The folder as an app-relative path ("~/uploadProducts/").</param>
        /// <param name="createFolder">Whether to make the folder when it is missing.</param>
        public FileUpByMapPath(string folder, bool createFolder)
        {
            this.folder = folder;
            this.createFolder = createFolder;
            path = VirtualPathUtility.ToAbsolute(folder);
        }

        /// <summary>Saves the posted picture; rename gives it a new unique name, else it keeps its own.</summary>
        public bool SaveFile(FileUpload upload, bool rename)
        {
            string extension = Path.GetExtension(upload.FileName).ToLower();
            if (!pictureTypes.Contains(extension))
            {
                ErrorMsg = "只能上传图片文件(jpg、gif、png、bmp)";
                return false;
            }
            string dir = HttpContext.Current.Server.MapPath(folder);
            if (createFolder) Directory.CreateDirectory(dir);
            newFileName = rename ? DateTime.Now.ToString("yyyyMMddHHmmssfff") + Utils.RandomNum(4) + extension : Path.GetFileName(upload.FileName);
            upload.SaveAs(Path.Combine(dir, newFileName));
            ErrorMsg = "上传成功";
            return true;
        }
    }
}
