/*
 * Installs and removes a map mod by extracting two embedded IPL files into data\maps\skyRoad under
 * a chosen game folder and patching data\gta.dat so the game loads them. The Install and Uninstall
 * buttons both validate the folder in dirTxt first and fall back to the folder dialog when it is
 * not valid. EditGTA_Dat rewrites gta.dat through a temporary file and keeps a single backup,
 * which Uninstall later moves back in place. dirTxt doubles as a prompt, and its fore color marks
 * whether the prompt or a real path is shown. Transparent picture controls are collected once and
 * then drawn by OnFakeWndPaint.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SkyRoad_Installer
{
    public partial class Form1 : CoolImageDlg.ImageDlgBase
    {
        private readonly string FNAME_SROAD_IPL = "skyRoad.IPL";

        private readonly string FNAME_SSPAWNS_IPL = "skySpawns.IPL";

        private readonly string FNAME_GTA_DAT = "gta.dat";

        /// <summary>
        /// Appended to the full gta.dat path, giving "gta.dat.SRBak" next to the original file.
        /// </summary>
        private readonly string BACKUPEXT = ".SRBak";

        private readonly string DIR_DATA_MAPS = Path.Combine("data", "maps");

        private readonly string DIR_DATA = @"data";

        private readonly string DIR_SROAD = "skyRoad";

        /// <summary>
        /// The two mod lines are written just before the first line matching this text, compared
        /// case-insensitively.
        /// </summary>
        private readonly string LOOKUP_STRING = @"IPL DATA\MAPS\LA\LAn.IPL";

        /// <summary>
        /// These lines are inserted by EditGTA_Dat, and any existing copies are dropped on each
        /// rewrite, so installing twice leaves one copy of each line.
        /// </summary>
        private readonly string[] INSERTION_STRINGS = { @"IPL DATA\MAPS\skyRoad\skyRoad.IPL", @"IPL DATA\MAPS\skyRoad\skySpawns.IPL" };

        /// <summary>
        /// The prompt's color and text are captured at construction, and DirTxtHidePrompt uses this
        /// color to tell whether the prompt is currently shown.
        /// </summary>
        private Color InvDirFColor;

        private string InvDirText;

        /// <summary>
        /// Hold dirTxt's state from before a drag preview, so DragLeave can restore it.
        /// </summary>
        private Color DirFColorBeforeDragD;

        private string DirTextBeforeDragD;

        /// <summary>
        /// Only controls with a transparent back color are kept, and OnFakeWndPaint draws their
        /// images.
        /// </summary>
        private System.Collections.ArrayList PictureBoxes;

        private bool IsMouseOverLinkLbl = false;



        public Form1()
        {
            InitializeComponent();

            PictureBoxes = new System.Collections.ArrayList();
            Type PictureBoxType = typeof(PictureBox);

            foreach (Control eachCtrl in Controls)
            {
                // The exact-type or subclass test also accepts controls derived from PictureBox.
                if ( ((eachCtrl.GetType() == PictureBoxType) || eachCtrl.GetType().IsSubclassOf(PictureBoxType)) && eachCtrl.BackColor == Color.Transparent)
                    PictureBoxes.Add(eachCtrl);
            }

            DlgBgImg = Properties.Resources.skyroad_BIG2;
            // The folder dialog opens at Program Files until the user picks another folder.
            folderBrsDlg.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            // This must run after InitializeComponent, while dirTxt still holds the prompt text
            // and color set by the designer.
            InvDirFColor = dirTxt.ForeColor;
            InvDirText = dirTxt.Text;
        }



        #region Main Functions

        private bool Install()
        {
            // With dirTxt set to C:\Game, this becomes C:\Game\data\maps\skyRoad.
            string SroadDir = Path.Combine(dirTxt.Text, Path.Combine(DIR_DATA_MAPS, DIR_SROAD));
            try
            {
                // Any existing mod folder is removed first, so a reinstall starts from an empty
                // folder.
                if (Directory.Exists(SroadDir)) Directory.Delete(SroadDir, true);
                Directory.CreateDirectory(SroadDir);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error while creating \"" + DIR_SROAD + "\": " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string sroad_file_path = Path.Combine(SroadDir, FNAME_SROAD_IPL);
            string ssp_file_path = Path.Combine(SroadDir, FNAME_SSPAWNS_IPL);

            try
            {
                // Embedded resources are looked up as "SkyRoad_Installer.Resources." plus the file
                // name, so the resource names must match these constants.
                FileEx.ExtractResourceToFile("SkyRoad_Installer.Resources." + FNAME_SROAD_IPL, sroad_file_path); //Extract skyROad.IPL
                FileEx.ExtractResourceToFile("SkyRoad_Installer.Resources." + FNAME_SSPAWNS_IPL, ssp_file_path); //Extract skySpawns.IPL
            }
            catch (Exception exc)
            {
                MessageBox.Show("Extraction Failed! " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // If extraction fails, the whole mod folder is removed before reporting failure.
                Directory.Delete(SroadDir, true);
                return false;
            }

            bool ret = false;
            try
            {
                // EditGTA_Dat returns false when gta.dat has no LOOKUP_STRING line, so Install
                // reports failure, and the extracted files stay in place in that case.
                ret = EditGTA_Dat();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error while editing \"gta.dat\": " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Directory.Delete(SroadDir, true);
                return false;
            }

            return ret;
        }

        private bool Uninstall()
        {
            //Delete skyroad dir
            //Restore the backup of gta.dat
            
            string gtaDatPath = Path.Combine(Path.Combine(dirTxt.Text, DIR_DATA), FNAME_GTA_DAT); //path of GTA.dat
            // The mod folder is deleted before the backup check, so it is removed even when false
            // is returned for a missing backup.
            string SroadDir = Path.Combine(Path.Combine(dirTxt.Text, DIR_DATA_MAPS), DIR_SROAD); //path of skyRoad's dir
            
            try
            {
                if (Directory.Exists(SroadDir)) Directory.Delete(SroadDir, true);
                if (!File.Exists(gtaDatPath + BACKUPEXT)) return false;
                if (File.Exists(gtaDatPath)) File.Delete(gtaDatPath); //delete previous version
                // The backup replaces gta.dat, which leaves no .SRBak file, so a second Uninstall
                // returns false.
                File.Move(gtaDatPath + BACKUPEXT, gtaDatPath); //move backup file to it's place
            }
            catch { return false; }

            return true;
        }

        private bool IsInvalidGTADir()
        {
            // True when the text is empty, the folder is missing, or it lacks data\maps.
            return !(!string.IsNullOrEmpty(dirTxt.Text) && Directory.Exists(dirTxt.Text) && Directory.Exists(Path.Combine(dirTxt.Text, DIR_DATA_MAPS)));
        }
        
        private bool GetGTASADir() //false if user cancelled
        {
            // Clears the prompt before the dialog, so a cancel or an invalid choice can put it
            // back through DirTxtShowPrompt.
            DirTxtHidePrompt();

            if (folderBrsDlg.ShowDialog() == DialogResult.Cancel)
            {
                DirTxtShowPrompt();
                return false;
            }

            dirTxt.Text = folderBrsDlg.SelectedPath;
            if (!Directory.Exists(Path.Combine(dirTxt.Text, DIR_DATA_MAPS)))
            {
                // The chosen path is already invalid here, so DirTxtShowPrompt replaces it with
                // the prompt unless the box has focus.
                DirTxtShowPrompt();
                MessageBox.Show("SubDirectory " + DIR_DATA_MAPS + " does not exist!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                DirTxtShowPrompt();
                return true;
            }
        }
        
        private bool EditGTA_Dat()
        {
            bool Success = false;
            string Path_Dat = Path.Combine(Path.Combine(dirTxt.Text, DIR_DATA), FNAME_GTA_DAT);
            FileStream fs_r, fs_w;
            StreamReader sr;
            StreamWriter sw;

            try
            {
                // Reads gta.dat line by line and writes a .tmp copy, so the original stays
                // untouched until the copy is complete.
                fs_r = new FileStream(Path_Dat, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs_r);
                fs_w = new FileStream(Path_Dat + ".tmp", FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs_w);

                string strLINE = "";
                while ((strLINE = sr.ReadLine()) != null)
                {
                    bool contains = false;
                    foreach (string insertionStr in INSERTION_STRINGS)
                    {
                        if (strLINE.Equals(insertionStr, StringComparison.InvariantCultureIgnoreCase))
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (contains)
                        continue;

                    // Only the first matching line gets the insertion, written before that line.
                    // For example, the sequence "…LAn.IPL" becomes skyRoad.IPL, skySpawns.IPL,
                    // then "…LAn.IPL".
                    if (!Success && strLINE.Equals(LOOKUP_STRING, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Success = true;
                        foreach (string insertionStr in INSERTION_STRINGS)
                        { sw.WriteLine(insertionStr); }
                    }

                    sw.WriteLine(strLINE);
                }

                // Both streams are closed before the moves below, so the files are no longer held
                // open when they are renamed.
                fs_r.Close();
                fs_r = null;

                sw.Flush();
                fs_w.Flush();
                fs_w.Close();
                fs_w = null;

                // A backup is made only when none exists, so it keeps gta.dat as it was before the
                // first install. Later runs delete the current file instead.
                if (!File.Exists(Path_Dat + BACKUPEXT))
                    File.Move(Path_Dat, Path_Dat + BACKUPEXT); //Make backup
                else
                    File.Delete(Path_Dat); //delete previous version

                File.Move(Path_Dat + ".tmp", Path_Dat); //move temp file to it's place
            }
            catch (Exception exc)
            {
                //Cleanup
                if (File.Exists(Path_Dat + ".tmp")) File.Delete(Path_Dat + ".tmp");
                // Puts the backup back only when gta.dat itself is gone, such as after the first
                // backup move succeeded but the final move failed.
                if (File.Exists(Path_Dat + BACKUPEXT))
                {
                    if (!File.Exists(Path_Dat))
                        File.Move(Path_Dat + BACKUPEXT, Path_Dat);
                }

                // The exception is passed on to Install, which shows it and removes the mod
                // folder.
                throw exc;
            }

            return Success;
        }
        #endregion Main Functions



        #region GUI Functions

        private void DirTxtShowPrompt()
        {
            // The prompt is restored only for an invalid path while the box is not focused, so a
            // valid path or text being typed stays as it is.
            if ((IsInvalidGTADir() && !dirTxt.Focused))
            {
                dirTxt.Text = InvDirText;
                dirTxt.ForeColor = InvDirFColor;
            }
        }

        private void DirTxtHidePrompt()
        {
            // Only a box still showing the prompt color is cleared, so a typed or chosen path is
            // never erased here.
            if (dirTxt.ForeColor == InvDirFColor)
            {
                dirTxt.ForeColor = SystemColors.ControlText;
                dirTxt.Text = "";
            }
        }
        #endregion GUI Functions



        #region Control Callbacks

        private void linkLblPb_Click(object sender, EventArgs e)
        {
            // Passes a web address to Process.Start, which opens it with the system's default
            // handler.
            Process.Start("http://www.gtagarage.com/mods/show.php?id=3898");
        }

        private void linkLblPb_MouseEnter(object sender, EventArgs e)
        {
            IsMouseOverLinkLbl = true;
            // Requests a repaint of the form. OnFakeWndPaint reads IsMouseOverLinkLbl to draw or
            // omit the underline.
            Invalidate();
        }

        private void linkLblPb_MouseLeave(object sender, EventArgs e)
        {
            IsMouseOverLinkLbl = false;
            Invalidate();
        }

        private void helpBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Install Button: Extracts the IPL files, makes a back-up of your gta.dat and adds the required lines to it for the mod to work.\n\nUninstall Button: Deletes the mod's IPL files and replaces the modded gta.dat file with the previously back-up'd one.\n\nPlease report any bugs either on my page at GTAGarage.com or by e-mail.\n\nYou are NOT allowed to modify or host any of the files without my permission!\n\n\nContact: contact@modauthor.example\n\n\n ==> Installer created by Tovmarek!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The designer sets KeyPreview, so the form sees ESC even when a child control has
            // focus.
            if (e.KeyChar == 27) //ESC
                Close();
        }

        private void dirTxt_Enter(object sender, EventArgs e)
        {
            DirTxtHidePrompt();
        }

        private void dirTxt_Leave(object sender, EventArgs e)
        {
            DirTxtShowPrompt();
        }

        private void XBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            GetGTASADir();
        }

        private void uninstallBtn_Click(object sender, EventArgs e)
        {
            // A valid folder in dirTxt is used as is. Otherwise the dialog must succeed, or
            // nothing happens.
            if (IsInvalidGTADir() && !GetGTASADir()) return;
            if (Uninstall())
                MessageBox.Show("Sky Road uninstalled successfully!", "Done!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Sky Road did not uninstall successfully!", "Fail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void installBtn_Click(object sender, EventArgs e)
        {
            // Same folder check as uninstallBtn_Click, run before Install.
            if (IsInvalidGTADir() && !GetGTASADir()) return;
            if (Install())
                MessageBox.Show("Sky Road Installed! Enjoy...", "Done!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Sky Road did not install successfully!", "Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion Control Callbacks



        protected override void OnFakeWndPaint(PaintEventArgs pe)
        {
            base.OnFakeWndPaint(pe);

            Graphics gr = pe.Graphics;
            // Draws each collected control's image at its bounds. Hidden controls and those
            // without an image are skipped.
            foreach (PictureBox pictureBox in PictureBoxes)
            {
                if (pictureBox.Visible && pictureBox.Image != null)
                    gr.DrawImage(pictureBox.Image, pictureBox.Bounds);
            }

            // Draws a blue line along the bottom edge of the link picture while the mouse is over
            // it.
            if (IsMouseOverLinkLbl)
                gr.DrawLine(Pens.Blue, new Point(linkLblPb.Left, linkLblPb.Bottom), new Point(linkLblPb.Right, linkLblPb.Bottom));
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        #region Drag n Drop Dir
        private void Form1_DirTxt_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                // A drag of several items is ignored, and the textbox is left unchanged.
                if (filePaths.Length > 1)
                    return;

                e.Effect = DragDropEffects.Link;
                string path = filePaths[0];
                // A ".lnk" extension is compared exactly, and the shortcut is replaced by the path
                // FileEx.GetShortcutTargetFile returns.
                if (Path.GetExtension(path).Equals(".lnk")) path = FileEx.GetShortcutTargetFile(path); //if path is shortcut get target
                if (!PathEx.IsFolder(path)) path = Path.GetDirectoryName(path); //if path is not folder get directory

                // Saves the current text and color, then shows the path as a preview. The fore
                // color stays unchanged, so a prompt-colored box still counts as showing the
                // prompt.
                DirFColorBeforeDragD = dirTxt.ForeColor;
                DirTextBeforeDragD = dirTxt.Text;
                dirTxt.Text = path;
            }
        }

        private void Form1_DirTxt_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (filePaths.Length > 1)
                    return;

                e.Effect = DragDropEffects.Link;
                string path = filePaths[0];
                if (Path.GetExtension(path).Equals(".lnk")) path = FileEx.GetShortcutTargetFile(path); //if path is shortcut get target
                if (!PathEx.IsFolder(path)) path = Path.GetDirectoryName(path); //if path is not folder get directory

                // Because the preview left the prompt color in place, this switches the box to
                // normal text color before the dropped path is set.
                DirTxtHidePrompt();
                dirTxt.Text = path;
            }
        }

        private void Form1_DirTxt_DragLeave(object sender, EventArgs e)
        {
            // Restores the text and color saved by DragEnter when the drag leaves without a drop.
            dirTxt.Text = DirTextBeforeDragD;
            dirTxt.ForeColor = DirFColorBeforeDragD;
        }
        #endregion
    }
}
