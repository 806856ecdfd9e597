/*
 * Replaces one of four cover or header images on the server. The kind index picks a title and a
 * path under \images\ from two parallel arrays. The constructor downloads the current image to a
 * temporary file to preview it. Browsing previews the picked file and enables Save, which
 * re-encodes it as JPEG into another temporary file and uploads it with FileTransfer.SendFile.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 设置封面或页眉图片：选定的图片存为JPEG，上传到服务器的 images 目录，供考务端与考试终端读取
    /// </summary>
    public class DlgSetImage : Form
    {
        /// <summary>
        /// Must stay aligned with fileNames, and a kind outside 0–3 throws IndexOutOfRangeException
        /// in the constructor.
        /// </summary>
        private static readonly string[] kindNames = { "考务端封面", "考试终端封面", "考试终端页眉", "网页终端封面" };
        private static readonly string[] fileNames = { "ManageCover.jpg", "ExamCover.jpg", "ExamHeader.jpg", "WebCover.jpg" };

        private PictureBox pbImage;
        private Label lblMessage;
        private Button btnSave;
        private readonly string remotePath;
        /// <summary>
        /// Null until SelectImage succeeds, and Save stays disabled until then, so btnSave_Click
        /// always has a path.
        /// </summary>
        private string imageFile;

        /// <summary>
        /// kind：0 考务端封面，1 考试终端封面，2 考试终端页眉，3 网页终端封面
        /// </summary>
        public DlgSetImage(int kind)
        {
            InitializeComponent();
            Text = "设置" + kindNames[kind] + "图片";
            remotePath = @"\images\" + fileNames[kind];
            string local = Path.GetTempFileName();
            try
            {
                FileTransfer.DownFile(local, remotePath);
                ShowImage(local);
            }
            catch
            {
                // Any failure here, whether in the download or in reading the image, is reported
                // as no image having been set.
                lblMessage.Text = "尚未设置图片。";
            }
            finally
            {
                // The delete can succeed because ShowImage has already disposed the Image that
                // held the file open.
                File.Delete(local);
            }
        }

        private void ShowImage(string file)
        {
            // Image.FromFile keeps the file locked for as long as the Image lives, so a copy is
            // shown and the original is disposed at once.
            using (Image image = Image.FromFile(file))
                pbImage.Image = new Bitmap(image);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp";
                if (dlg.ShowDialog() == DialogResult.OK)
                    SelectImage(dlg.FileName);
            }
        }

        /// <summary>
        /// 预览选定的图片
        /// </summary>
        private void SelectImage(string file)
        {
            try
            {
                // Previewing first means that an unreadable file leaves the earlier selection and
                // the Save button's state unchanged.
                ShowImage(file);
                imageFile = file;
                btnSave.Enabled = true;
                lblMessage.Text = Path.GetFileName(file);
            }
            catch (Exception ex)
            {
                lblMessage.Text = "无法读取图片：" + ex.Message;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string jpeg = Path.GetTempFileName();
            try
            {
                // Any source format, such as PNG or BMP, is re-encoded as JPEG to match the .jpg
                // remote name.
                using (Image image = Image.FromFile(imageFile))
                    image.Save(jpeg, ImageFormat.Jpeg);
                string reply = FileTransfer.SendFile(jpeg, remotePath);
                // Only the reply TRANSEND counts as success, and any other reply is shown after
                // the failure text.
                lblMessage.Text = reply == "TRANSEND" ? "图片已保存。" : "保存失败：" + reply;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "保存失败：" + ex.Message;
            }
            finally
            {
                File.Delete(jpeg);
            }
        }

        private void InitializeComponent()
        {
            Button btnBrowse = new Button();
            Button btnClose = new Button();
            this.pbImage = new PictureBox();
            this.lblMessage = new Label();
            this.btnSave = new Button();
            this.SuspendLayout();
            this.pbImage.BorderStyle = BorderStyle.FixedSingle;
            this.pbImage.Location = new Point(15, 15);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(400, 260);
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblMessage.Location = new Point(15, 285);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(400, 20);
            btnBrowse.Location = new Point(15, 312);
            btnBrowse.Size = new Size(90, 25);
            btnBrowse.Text = "选择图片...";
            btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnSave.Enabled = false;
            this.btnSave.Location = new Point(255, 312);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(340, 312);
            btnClose.Size = new Size(75, 25);
            btnClose.Text = "关闭";
            this.CancelButton = btnClose;
            this.ClientSize = new Size(430, 352);
            this.Controls.AddRange(new Control[] { this.pbImage, this.lblMessage, btnBrowse, this.btnSave, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetImage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
