/*
 * Drives the form's sort end to end on real files inside a fresh temporary folder for each test,
 * which Dispose deletes. Sample photos are copied from a data folder beside the test binaries; the
 * tests expect dated.jpg to sort under 2008/07/15 and undated.jpg to carry no date. Each test
 * fills in the folders and options through Sort, waits for the final message, then checks which
 * files moved, stayed or were renamed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PhotosTool.Tests
{
    public class SortTests : IDisposable
    {
        private const string Done = "处理完成!";
        private readonly string root = Path.Combine(Path.GetTempPath(), "ptool-" + Guid.NewGuid().ToString("N"));
        private readonly string source;
        private readonly string dest;
        private readonly string dayFolder; // where the dated photo lands in the default tree style

        public SortTests()
        {
            source = Path.Combine(root, "source");
            dest = Path.Combine(root, "dest");
            // Matches tree style 1, the form's default, for the date in dated.jpg; the folder
            // names are zero-padded.
            dayFolder = Path.Combine(dest, "2008", "07", "2008_07_15");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(dest);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private static byte[] Data(string name)
        {
            // Reads from data under the test assembly's base directory, so the sample photos must
            // be copied to the build output.
            return File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name));
        }

        private void Photo(string data, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Data(data));
        }

        // Fills the two folders as a user types them, sets the options and presses 开始整理;
        // returns the messages shown once one has come and the button is back.
        private List<string> Sort(string from, string to, Action<FormHost> options = null)
        {
            List<string> messages = null;
            FormHost.Run(host =>
            {
                host.Find<TextBox>("txtS").Text = from;
                host.Find<TextBox>("txtD").Text = to;
                options?.Invoke(host);
                Button start = host.Find<Button>("btnOk");
                start.PerformClick();
                // Waits until the timer has closed at least one message box and btnOk is enabled
                // again, pumping messages for up to 30 s. A run that never shows a message fails
                // with a TimeoutException.
                host.WaitFor(() => host.Messages.Count > 0 && start.Enabled);
                messages = host.Messages;
            });
            return messages;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Sort_NameClashRenamesOrReplaces(bool rename)
        {
            // An older a.jpg is placed where the photo will land, so the clash option decides the
            // result: rename keeps it and writes the photo as "a (2).jpg", while replace
            // overwrites it.
            Directory.CreateDirectory(dayFolder);
            File.WriteAllText(Path.Combine(dayFolder, "a.jpg"), "older");
            Photo("dated.jpg", Path.Combine(source, "a.jpg"));

            Sort(source, dest, host => host.Find<RadioButton>(rename ? "rbtRename" : "rbtReplace").Checked = true);

            // Either way the source file is gone, because the default action moves photos rather
            // than copying them.
            Assert.False(File.Exists(Path.Combine(source, "a.jpg")));
            Assert.Equal(rename, File.Exists(Path.Combine(dayFolder, "a (2).jpg")));
            Assert.Equal(Data("dated.jpg"), File.ReadAllBytes(Path.Combine(dayFolder, rename ? "a (2).jpg" : "a.jpg")));
            if (rename)
                Assert.Equal("older", File.ReadAllText(Path.Combine(dayFolder, "a.jpg")));
        }

        [Fact]
        public void Sort_CopyLeavesSourcePhoto()
        {
            Photo("dated.jpg", Path.Combine(source, "a.jpg"));

            Sort(source, dest, host => host.Find<RadioButton>("rbtCopy").Checked = true);

            Assert.True(File.Exists(Path.Combine(source, "a.jpg")));
            Assert.True(File.Exists(Path.Combine(dayFolder, "a.jpg")));
        }

        [Fact]
        public void Sort_WithoutSubfoldersLeavesSubfolderPhoto()
        {
            Photo("dated.jpg", Path.Combine(source, "a.jpg"));
            Photo("dated.jpg", Path.Combine(source, "sub", "b.jpg"));

            // chkSub is cleared explicitly, so only files directly inside the source folder are
            // sorted.
            Sort(source, dest, host => host.Find<CheckBox>("chkSub").Checked = false);

            Assert.True(File.Exists(Path.Combine(dayFolder, "a.jpg")));
            Assert.True(File.Exists(Path.Combine(source, "sub", "b.jpg")));
            Assert.False(File.Exists(Path.Combine(dayFolder, "b.jpg")));
        }

        [Fact]
        public void Sort_ReplaceKeepsPhotoAlreadyInPlace()
        {
            Photo("dated.jpg", Path.Combine(dayFolder, "a.jpg"));

            // The source is dest/2008, which contains the photo's own target folder, so with no
            // clash option chosen the form meets a.jpg already at its destination. The photo must
            // survive byte for byte, and only the done message may appear.
            List<string> messages = Sort(Path.Combine(dest, "2008"), dest);

            Assert.Equal(new[] { Done }, messages);
            Assert.Equal(Data("dated.jpg"), File.ReadAllBytes(Path.Combine(dayFolder, "a.jpg")));
        }

        [Theory]
        [InlineData("missing", "dest", "指定的原文件夹不存在！\n\n请重新指定")]
        [InlineData("source", "missing", "指定的目标文件夹不存在！\n\n请重新指定")]
        [InlineData("source", "source/out", "目标文件夹不能与源文件夹重复！\n\n请重新指定")]
        public void Sort_RejectsBadFoldersAndStartsNothing(string from, string to, string message)
        {
            // source/out exists so that the third case fails only on the nesting rule and not on a
            // missing folder; a.jpg staying put then shows nothing was moved.
            Directory.CreateDirectory(Path.Combine(source, "out"));
            Photo("dated.jpg", Path.Combine(source, "a.jpg"));

            // The relative names in InlineData resolve under root; for example, "source/out"
            // becomes root/source/out.
            List<string> messages = Sort(Path.Combine(root, from), Path.Combine(root, to));

            Assert.Equal(new[] { message }, messages);
            Assert.True(File.Exists(Path.Combine(source, "a.jpg")));
        }

        [Theory]
        [InlineData(0, "2008/2008_07_15")]
        [InlineData(1, "2008/07/2008_07_15")]
        [InlineData(2, "2008/07/15")]
        public void Sort_MovesDatedPhotosIntoChosenTreeAndLeavesUndated(int style, string tree)
        {
            Photo("dated.jpg", Path.Combine(source, "a.jpg"));
            Photo("dated.jpg", Path.Combine(source, "sub", "b.jpg"));
            Photo("undated.jpg", Path.Combine(source, "c.jpg"));

            // Style 0 gives year/date folders, style 1 year/month/date, and style 2
            // year/month/day. Only files are counted afterwards, so an emptied sub folder may stay
            // in the source.
            List<string> messages = Sort(source, dest, host => host.Find<ComboBox>("cbTreeType").SelectedIndex = style);

            Assert.Equal(new[] { Done }, messages);
            string target = Path.Combine(dest, tree);
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, Array.ConvertAll(Directory.GetFiles(target), Path.GetFileName).OrderBy(n => n));
            Assert.Equal(Data("dated.jpg"), File.ReadAllBytes(Path.Combine(target, "a.jpg")));
            Assert.Equal(new[] { Path.Combine(source, "c.jpg") }, Directory.GetFiles(source, "*", SearchOption.AllDirectories));
            // Exactly two files in the whole destination means nothing else was written there,
            // such as the undated photo.
            Assert.Equal(2, Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Length);
        }
    }
}
