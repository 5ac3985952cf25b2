/*
 * Sorts JPEG photos from a source folder into a dated folder tree under a destination folder,
 * using each file's EXIF "Date Time" tag. btnOk_Click checks both folders and packs source,
 * destination, the subfolder flag and the tree style into an object array. The bgw worker unpacks
 * that array on a background thread, and MovePhoto also reads the move/copy and duplicate-name
 * radio buttons. A second worker, started on load, downloads an XML document. Its version, page
 * and text-link entries update the site link, fill the text link label, and set intPageHeight and
 * intPageWidth, which the browser's DocumentCompleted handler uses later.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace PhotosTool
{
    public partial class frmPtool : Form
    {
        public frmPtool()
        {
            InitializeComponent();
        }

        private void frmPtool_Load(object sender, EventArgs e)
        {
            string[] temp = System.Windows.Forms.Application.ProductVersion.Split('.');
            this.Ver = temp[0] + "." + temp[1];
            cbTreeType.Text = "年-月-日期";
            llblSite.Text = "改进建议";
            llblSite.Links.Add(0, 4, "http://support.example/catalog.asp?cate=7&from=PhotoTool&Ver=" + this.Ver);
            bgwAD.RunWorkerAsync();
        }

        /// <summary>
        /// Previews the chosen layout with today's date, e.g. 2024-06-03 under year-month-date
        /// shows 2024, then 6, then 2024_6_3. Text that matches no case leaves the label unchanged.
        /// </summary>
        private void cbTreeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            switch (cbTreeType.Text)
            {
                case "年-日期":
                    lblTreeShow.Text = now.Year + "\n　└" + now.Year + "_" + now.Month + "_" + now.Day;
                    break;
                case "年-月-日期":
                    lblTreeShow.Text = now.Year + "\n　└" + now.Month + "\n　　└" + now.Year + "_" + now.Month + "_" + now.Day;
                    break;
                case "年-月-日":
                    lblTreeShow.Text = now.Year + "\n　└" + now.Month + "\n　　└" + now.Day;
                    break;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!System.IO.Directory.Exists(txtS.Text))
            {
                System.Windows.Forms.MessageBox.Show("指定的原文件夹不存在！\n\n请重新指定", this.Text);
                txtS.SelectAll();
                return;
            }
            if (!System.IO.Directory.Exists(txtD.Text))
            {
                System.Windows.Forms.MessageBox.Show("指定的目标文件夹不存在！\n\n请重新指定", this.Text);
                txtD.SelectAll();
                return;
            }
            // Both paths are trimmed and end in one separator, so the prefix test matches whole
            // folder names only: a source of C:\Photos rejects C:\Photos and C:\Photos\Sorted but
            // allows C:\Photos2.
            if ((txtD.Text.TrimEnd('\\', '/') + Path.DirectorySeparatorChar).StartsWith(txtS.Text.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                System.Windows.Forms.MessageBox.Show("目标文件夹不能与源文件夹重复！\n\n请重新指定", this.Text);
                txtD.SelectAll();
                return;
            }

            // MovePhoto builds paths by plain concatenation (dest + year), so the destination must
            // end in a backslash.
            if (!txtD.Text.EndsWith("\\"))
            {
                txtD.Text = txtD.Text + "\\";
            }

            // MovePhoto reads these by position (0 source, 1 dest, 2 subfolder flag, 3 tree
            // style), so the order must stay in step with it.
            object[] arg = { txtS.Text, txtD.Text, chkSub.Checked, cbTreeType.Text };
            this.bgw.RunWorkerAsync(arg);
            // The button stays disabled until bgw_RunWorkerCompleted, so a second run can't start
            // while the worker is busy.
            this.btnOk.Enabled = false;
        }

        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            MovePhoto(worker, e);
        }

        private void MovePhoto(BackgroundWorker worker, DoWorkEventArgs e)
        {
            object[] arg = e.Argument as object[];
            string source = (string)arg[0];
            string dest = (string)arg[1];
            string[] targetfiles;
            if ((bool)arg[2])
            {
                targetfiles = System.IO.Directory.GetFiles(source, "*.jpg", System.IO.SearchOption.AllDirectories);
            }
            else
            {
                targetfiles = System.IO.Directory.GetFiles(source, "*.jpg", System.IO.SearchOption.TopDirectoryOnly);
            }
            string treetype = (string)arg[3];

            foreach (string f in targetfiles)
            {
                // Cancellation is checked once per file, before reading it, so a file that is
                // already being copied or moved is finished first.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                PhotosTool.EXIF.EXIFextractor ExifData = new PhotosTool.EXIF.EXIFextractor(f, "", "");
                if (ExifData["Date Time"] != null && ExifData["Date Time"].ToString() != "")
                {
                    // An EXIF date such as "2007:06:23 14:05:09" splits on colons and spaces into
                    // 2007, 06, 23, 14, 05, 09. The first three give year, month and day, and
                    // daydir becomes 2007_06_23.
                    string[] datearr = ExifData["Date Time"].ToString().Split(':', ' ');
                    // Each date part becomes a folder name, so a file whose parts contain invalid
                    // path characters is skipped.
                    if (!IsFolderName(datearr[0]) || !IsFolderName(datearr[1]) || !IsFolderName(datearr[2]))
                        continue;
                    string daydir = datearr[0] + "_" + datearr[1] + "_" + datearr[2];

                    //先建年份目录
                    string destpath = "";
                    // CreateDirectory does nothing if the folder exists, and errors here are
                    // swallowed. A folder that really can't be created makes the later copy or
                    // move throw, which ends the run with e.Error.
                    try
                    {
                        System.IO.Directory.CreateDirectory(dest + datearr[0]);
                    }
                    catch (Exception ex) { }

                    switch (treetype)
                    {
                        case "年-日期":
                            try
                            {
                                System.IO.Directory.CreateDirectory(dest + datearr[0] + "\\" + daydir);
                            }
                            catch (Exception ex) { }

                            destpath = dest + datearr[0] + "\\" + daydir;
                            break;
                        case "年-月-日期":
                            //再建月份目录
                            try
                            {
                                System.IO.Directory.CreateDirectory(dest + datearr[0] + "\\" + datearr[1]);
                            }
                            catch (Exception ex) { }

                            //最后建日期目录
                            try
                            {
                                System.IO.Directory.CreateDirectory(dest + datearr[0] + "\\" + datearr[1] + "\\" + daydir);
                            }
                            catch (Exception ex) { }

                            destpath = dest + datearr[0] + "\\" + datearr[1] + "\\" + daydir;
                            break;
                        case "年-月-日":
                            //再建月份目录
                            try
                            {
                                System.IO.Directory.CreateDirectory(dest + datearr[0] + "\\" + datearr[1]);
                            }
                            catch (Exception ex) { }

                            //最后建日期目录
                            try
                            {
                                System.IO.Directory.CreateDirectory(dest + datearr[0] + "\\" + datearr[1] + "\\" + datearr[2]);
                            }
                            catch (Exception ex) { }

                            destpath = dest + datearr[0] + "\\" + datearr[1] + "\\" + datearr[2];

                            break;
                    }

                    FileInfo oFile = new FileInfo(f);
                    string fn = oFile.Name;
                    if (System.IO.File.Exists(destpath + "\\" + fn))
                    {
                        if (rbtRename.Checked)
                        {
                            string ext = oFile.Extension;
                            int n;
                            // Tries "name (2).jpg", "name (3).jpg" and so on up to 999, taking the
                            // first free name. If all are taken, n ends at 1000 and the photo is
                            // skipped.
                            for (n = 2; n < 1000; n++)
                            {
                                if (!System.IO.File.Exists(destpath + "\\" + fn.Replace(ext, " (" + n.ToString() + ")" + ext)))
                                {
                                    destpath = destpath + "\\" + fn.Replace(ext, " (" + n.ToString() + ")" + ext);
                                    break;
                                }
                            }
                            if (n == 1000) 
                                continue;
                        }
                        else
                        { 
                            // In overwrite mode the existing file may be the source photo itself,
                            // and deleting it would lose the photo, so it is left alone.
                            if (string.Equals(Path.GetFullPath(destpath + "\\" + fn), oFile.FullName, StringComparison.OrdinalIgnoreCase))
                                continue;   //照片已在目标位置，不能删除
                            // The existing file is deleted first because File.Copy, called without
                            // the overwrite flag, throws when the target exists.
                            System.IO.File.Delete(destpath + "\\" + fn); 
                            destpath = destpath + "\\" + fn; 
                        }
                    }
                    else
                    {
                        destpath = destpath + "\\" + fn;
                    }

                    // When moving within the same drive root, the file is renamed in place with
                    // Directory.Move. Otherwise it is copied, and the source is deleted only in
                    // move mode, so copy mode never touches the source.
                    if (rbtMove.Checked && f.Substring(0, 3) == destpath.Substring(0, 3) && string.Equals(Path.GetPathRoot(f), Path.GetPathRoot(destpath), StringComparison.OrdinalIgnoreCase))
                    { 
                        System.IO.Directory.Move(f, destpath);
                    }
                    else
                    {
                        System.IO.File.Copy(f, destpath);
                        if (rbtMove.Checked)
                            System.IO.File.Delete(f);
                    }
                }

            }
        }

        /// <summary>
        /// True when s has no invalid file-name characters and isn't made only of dots and spaces:
        /// "06" passes, ".." and " . " fail. An empty string also passes.
        /// </summary>
        private static bool IsFolderName(string s)
        {
            return s.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && (s.Length == 0 || s.TrimEnd('.', ' ').Length > 0);
        }

        /// <summary>
        /// Exceptions thrown inside MovePhoto, such as a failed copy, arrive here as e.Error. The
        /// button is enabled again in every case.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                MessageBox.Show("处理过程已中止");
            }
            else
            {
                MessageBox.Show("处理完成!");
            }
            this.btnOk.Enabled = true;
        }

        /// <summary>
        /// Both link labels share this handler. Only http or https link data is opened; null data
        /// and other schemes are ignored.
        /// </summary>
        private void llbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string target = e.Link.LinkData?.ToString();
            if (target != null && (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))) 
                System.Diagnostics.Process.Start(target);
        }

        /// <summary>
        /// The response is decoded as GB2312. Every exception is caught here, so a failed download
        /// gives a null Result rather than an Error.
        /// </summary>
        private void bgwAD_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //获取相关参数
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://support.example/PhotoTool.xml");
                req.UserAgent = "ZenmeRel/PhotoTool " + Application.ProductVersion;
                HttpWebResponse rep = (HttpWebResponse)req.GetResponse();
                StreamReader oReader = new StreamReader(rep.GetResponseStream(), System.Text.Encoding.GetEncoding("GB2312"));
                e.Result = oReader.ReadToEnd();
                oReader.Close();
                rep.Close();
            }
            catch (Exception ex) { }
        }

        private void bgwAD_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                llblSite.Text = llblSite.Text + " 查询最新版本失败！";
                return;
            }
            
            // A failed download shows up here as a null Result, because the worker swallowed the
            // exception.
            if (e.Result == null)
            {
                llblSite.Text = llblSite.Text + " 查询最新版本失败！";
                return;
            }

            XmlDocument oXML = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while parsing.
            oXML.XmlResolver = null;
            try
            {
                oXML.LoadXml(e.Result.ToString());
            }
            catch (XmlException)
            {
                llblSite.Text = llblSite.Text + " 查询最新版本失败！";
                return;
            }

            // The null-conditional chain gives null when any element is missing. The versions are
            // compared as strings, so "1.0" and "1.00" count as different.
            string temp = oXML["PhotoTool"]?["new"]?["version"]?.InnerText;
            if (temp != null && temp != Ver)
            {
                llblSite.Links.Clear();
                llblSite.Text = "改进建议 当前版本V" + Ver + "(最新版本V" + temp + ")";
                llblSite.Links.Add(0, 4, "http://support.example/catalog.asp?cate=7&from=PhotoTool&Ver=" + this.Ver);
                if (!string.IsNullOrEmpty(oXML["PhotoTool"]["new"]["url"]?.InnerText))
                {
                    // The second link starts at the last "V" and spans the version plus that V.
                    // For example, text ending "V1.2)" links "V1.2".
                    llblSite.Links.Add(llblSite.Text.LastIndexOf("V"), temp.Length + 1, oXML["PhotoTool"]["new"]["url"].InnerText);
                }
                else
                {
                    llblSite.Links.Add(llblSite.Text.LastIndexOf("V"), temp.Length + 1, "http://support.example/catalog.asp?cate=7&from=PhotoTool&Update=True&Ver=" + this.Ver);
                }
                llblSite.Links[1].Description = "点此前往支持网站下载最新版本";
                llblSite.ForeColor = System.Drawing.Color.Red;
            }
            // Each missing pagead element becomes an empty string, and that setting is then left
            // unchanged.
            temp = oXML["PhotoTool"]?["pagead"]?["url"]?.InnerText ?? "";
            if (temp != "")
            {
                wbAD.Navigate(temp, false);
            }
            //重设窗口大小
            temp = oXML["PhotoTool"]?["pagead"]?["height"]?.InnerText ?? "";
            if (temp != "")
            {
                // The height and width are only stored here; wbAD_DocumentCompleted applies them
                // once the page has loaded.
                this.intPageHeight = int.Parse(temp);
            }
            temp = oXML["PhotoTool"]?["pagead"]?["width"]?.InnerText ?? "";
            if (temp != "")
            {
                this.intPageWidth = int.Parse(temp);
            }
            
            //添加文字广告
            int nodesCount = oXML["PhotoTool"]?["textad"]?.ChildNodes.Count ?? 0;
            int adLength = 0;
            for (int i = 0; i < nodesCount; i++)
            {
                // Each text is added with a trailing space, and its link starts at the previous
                // length. "Ab" then "Cd" give links at 0 and at 3, each 2 long.
                temp = oXML["PhotoTool"]["textad"].ChildNodes[i]["text"]?.InnerText ?? "";
                if (temp != "")
                {
                    adLength = llblTextAd.Text.Length;
                    llblTextAd.Text = llblTextAd.Text + temp + " ";
                    // A missing url gives the link null data, which llbl_LinkClicked ignores.
                    llblTextAd.Links.Add(adLength, temp.Length, oXML["PhotoTool"]["textad"].ChildNodes[i]["url"]?.InnerText);
                }
            }
        }

        private void wbAD_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        { 
            // Once the browser has been given the page height, the heights match, so later loads
            // don't grow the form again. If no height was read, both are 0 and nothing changes.
            if (this.wbAD.Height != intPageHeight)
            {
                this.Height += intPageHeight;
                this.wbAD.Height = intPageHeight;
                this.wbAD.Width = intPageWidth;
            }
        }

        private void btnS_Click(object sender, EventArgs e)
        {
            fbd.SelectedPath = txtS.Text;
            fbd.Description = "请选择待处理照片所在文件夹";
            // The dialog opens at the current text, and its result isn't checked. Any non-empty
            // path it holds afterwards is copied to the text box.
            fbd.ShowDialog();
            if (fbd.SelectedPath != "")
            {
                txtS.Text = fbd.SelectedPath;
            }
        }

        private void btnD_Click(object sender, EventArgs e)
        {
            // A path chosen here has no trailing backslash; btnOk_Click adds one before starting
            // the worker.
            fbd.SelectedPath = txtD.Text;
            fbd.Description = "请选择存放处理后照片的文件夹";
            fbd.ShowDialog();
            if (fbd.SelectedPath != "")
            {
                txtD.Text = fbd.SelectedPath;
            }
        }
    }
}
