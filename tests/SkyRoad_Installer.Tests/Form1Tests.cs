/*
 * Exercises the installer form in-process by reaching its private fields and handlers through
 * reflection. A temporary folder holding data/maps and a four-line gta.dat serves as the game
 * folder, and Install and Uninstall are checked against its files byte for byte. Modal boxes that
 * the form opens are answered by a timer, so calls that would wait for the user return. xUnit
 * builds a new instance for each test, so every test gets its own form and folder, and Dispose
 * removes both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SkyRoad_Installer;
using Xunit;

public class Form1Tests : IDisposable
{
    /// <summary>
    /// The grey text the directory box holds while no valid folder is entered.
    /// </summary>
    private const string PROMPT = "<GTA San Andreas Folder>";

    /// <summary>
    /// Install is expected to insert its two lines just before the LAn.IDE line, between the header
    /// and the IPL lines.
    /// </summary>
    private static readonly string[] GTA_DAT = { "# GTA:SA data file", @"IDE DATA\MAPS\LA\LAn.IDE", @"IPL DATA\MAPS\LA\LAn.IPL", @"IPL DATA\MAPS\LA\LAs.IPL" };

    private readonly Form1 form = new Form1();

    /// <summary>
    /// A GUID in the name keeps each test's folder apart from others and from earlier runs.
    /// </summary>
    private readonly string gtaDir = Path.Combine(Path.GetTempPath(), "SkyRoadTest_" + Guid.NewGuid().ToString("N"));

    private readonly string datPath;

    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, so it still fires inside the nested message
    /// loop of a modal dialog.
    /// </summary>
    private readonly Timer answerer = new Timer { Interval = 200 };

    public Form1Tests()
    {
        Directory.CreateDirectory(Path.Combine(gtaDir, "data", "maps"));
        datPath = Path.Combine(gtaDir, "data", "gta.dat");
        File.WriteAllLines(datPath, GTA_DAT);
    }

    public void Dispose()
    {
        answerer.Dispose();
        form.Dispose();
        // Recursive delete also removes anything Install extracted or backed up.
        Directory.Delete(gtaDir, true);
    }

    private T Field<T>(string name)
    {
        // Throws a NullReferenceException if Form1 has no private instance field of that name.
        return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    private static object Call(object target, string name, params object[] args)
    {
        // Walks from the runtime type up through its bases and takes the first declaration found,
        // so private methods declared on a base type are reachable and an override wins over the
        // method it overrides.
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (method != null)
                return method.Invoke(target, args);
        }
        throw new MissingMethodException(name);
    }

    private TextBox DirTxt { get { return Field<TextBox>("dirTxt"); } }

    private bool Install()
    {
        // Checks both resources are present before Install runs; the bytes are not used here.
        Shipped("skyRoad.IPL");
        Shipped("skySpawns.IPL");
        DirTxt.Text = gtaDir;
        // Install reads the target folder from the directory box, so it is filled first.
        return (bool)Call(form, "Install");
    }

    private bool Uninstall()
    {
        DirTxt.Text = gtaDir;
        return (bool)Call(form, "Uninstall");
    }

    /// <summary>
    /// Resource names are the default namespace plus the Resources folder plus the file name.
    /// </summary>
    private static byte[] Shipped(string name)
    {
        using (Stream res = typeof(Form1).Assembly.GetManifestResourceStream("SkyRoad_Installer.Resources." + name))
        using (MemoryStream ms = new MemoryStream())
        {
            Assert.NotNull(res); //else Install would wait in its "Extraction Failed!" message box
            res.CopyTo(ms);
            return ms.ToArray();
        }
    }

    private void Answer(params DialogResult[] results) //answers the modal boxes that open from now on, in turn; Abort once none is left
    {
        Queue<DialogResult> answers = new Queue<DialogResult>(results);
        // Each tick finds the first visible modal form and sets its DialogResult, which closes it
        // and lets the blocked call return.
        answerer.Tick += (sender, e) =>
        {
            foreach (Form open in Application.OpenForms)
                if (open.Modal && open.Visible)
                {
                    open.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Abort;
                    break;
                }
        };
        answerer.Start();
    }

    private void Drop(string eventHandler, params string[] paths)
    {
        // Carries the paths under the FileDrop format, as Explorer does, with no key state,
        // position or chosen effect.
        DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
        Call(form, eventHandler, form, e);
    }

    [Fact]
    public void Start_FormHasItsImagesShowsAndClosesOnEsc()
    {
        Assert.Equal(new Size(563, 300), form.BackgroundImage.Size);
        Assert.NotNull(form.Icon);
        Assert.Equal(2, Field<ImageList>("ButtonImages").Images.Count);
        Assert.Equal(3, Field<ImageList>("XList").Images.Count);
        Assert.Equal(PROMPT, DirTxt.Text);

        form.Show();
        Assert.True(form.Visible);
        // Character 27 is Escape; a form shown with Show is disposed once closed.
        Call(form, "Form1_KeyPress", form, new KeyPressEventArgs((char)27));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ImageButton_ShowsOverAndDownImages()
    {
        ButtonEx button = Field<ButtonEx>("InstallBtn");
        // Casting reads the picture actually shown, since ButtonEx.Image returns only the resting
        // one.
        Image normal = ((PictureBox)button).Image;

        Call(button, "OnMouseEnter", EventArgs.Empty);
        Assert.Same(button.OnMouseOverImage, ((PictureBox)button).Image);
        Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Same(button.OnMouseDownImage, ((PictureBox)button).Image);
        // Point (5, 5) lies inside the button, so release inside brings the hover picture back.
        Call(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Same(button.OnMouseOverImage, ((PictureBox)button).Image);
        Call(button, "OnMouseLeave", EventArgs.Empty);
        Assert.Same(normal, ((PictureBox)button).Image);
    }

    [Fact]
    public void LinkLabel_UnderlinedWhileHovered()
    {
        PictureBox link = Field<PictureBox>("linkLblPb");
        Func<Color> underline = () =>
        {
            using (Bitmap bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            {
                using (Graphics gr = Graphics.FromImage(bmp))
                    Call(form, "OnPaint", new PaintEventArgs(gr, form.ClientRectangle));
                // Samples the pixel just below the middle of the link, where the form's own
                // painting is expected to draw the underline.
                return bmp.GetPixel(link.Left + link.Width / 2, link.Bottom);
            }
        };

        Call(form, "linkLblPb_MouseEnter", link, EventArgs.Empty);
        Assert.Equal(Color.Blue.ToArgb(), underline().ToArgb());
        Call(form, "linkLblPb_MouseLeave", link, EventArgs.Empty);
        Assert.NotEqual(Color.Blue.ToArgb(), underline().ToArgb());
    }

    [Fact]
    public void Install_ExtractsIplsBacksUpAndInsertsLinesBeforeLAn_OnceOnly()
    {
        byte[] original = File.ReadAllBytes(datPath);
        byte[] skyRoad = Shipped("skyRoad.IPL"), skySpawns = Shipped("skySpawns.IPL");
        string[] expected = { GTA_DAT[0], GTA_DAT[1], @"IPL DATA\MAPS\skyRoad\skyRoad.IPL", @"IPL DATA\MAPS\skyRoad\skySpawns.IPL", GTA_DAT[2], GTA_DAT[3] };

        // The second pass checks that lines are not inserted twice and that the backup still holds
        // the untouched file, not the once-patched one.
        for (int i = 0; i < 2; i++)
        {
            Assert.True(Install());
            Assert.Equal(skyRoad, File.ReadAllBytes(Path.Combine(gtaDir, "data", "maps", "skyRoad", "skyRoad.IPL")));
            Assert.Equal(skySpawns, File.ReadAllBytes(Path.Combine(gtaDir, "data", "maps", "skyRoad", "skySpawns.IPL")));
            Assert.Equal(expected, File.ReadAllLines(datPath));
            Assert.Equal(original, File.ReadAllBytes(datPath + ".SRBak"));
        }
    }

    [Fact]
    public void Install_WithoutLAnLineOrSkyRoadFolder_Fails()
    {
        byte[] original = File.ReadAllBytes(datPath);
        string blocker = Path.Combine(gtaDir, "data", "maps", "skyRoad");
        File.WriteAllText(blocker, ""); //the folder cannot be made, as in a folder the user may not write to
        Answer(DialogResult.OK); //its error box
        Assert.False(Install());
        // A failed install leaves gta.dat byte-identical.
        Assert.Equal(original, File.ReadAllBytes(datPath));
        // Removing the blocker lets the next attempt get past folder creation to the gta.dat
        // check.
        File.Delete(blocker);

        File.WriteAllLines(datPath, new[] { GTA_DAT[0], GTA_DAT[3] });

        // With no LAn line there is no place to insert, so Install fails; any box it opens gets
        // Abort from the still-running answerer.
        Assert.False(Install());
    }

    [Fact]
    public void Uninstall_RestoresGtaDatOnlyWhenBackedUp()
    {
        byte[] original = File.ReadAllBytes(datPath);
        // Nothing has been backed up yet, so there is nothing to restore.
        Assert.False(Uninstall());

        Assert.True(Install());
        Assert.True(Uninstall());
        Assert.Equal(original, File.ReadAllBytes(datPath));
        Assert.False(File.Exists(datPath + ".SRBak"));
        // Uninstall also removes the extracted folder along with the backup.
        Assert.False(Directory.Exists(Path.Combine(gtaDir, "data", "maps", "skyRoad")));
    }

    [Fact]
    public void GtaDir_InvalidWithoutDataMaps()
    {
        DirTxt.Text = gtaDir;
        Assert.False((bool)Call(form, "IsInvalidGTADir"));
        DirTxt.Text = Path.Combine(gtaDir, "data");
        // The data folder itself has no data/maps below it.
        Assert.True((bool)Call(form, "IsInvalidGTADir"));
    }

    [Fact]
    public void Browse_TakesFolderWithDataMaps_CancelOrOtherFolderShowsPrompt()
    {
        FolderBrowserDialog dialog = Field<FolderBrowserDialog>("folderBrsDlg");
        Answer(DialogResult.Cancel, DialogResult.OK, DialogResult.OK, DialogResult.OK); //the folder dialog thrice, the second time with its warning

        // Cancel keeps the prompt and returns false.
        Assert.False((bool)Call(form, "GetGTASADir"));
        Assert.Equal(PROMPT, DirTxt.Text);

        dialog.SelectedPath = Path.Combine(gtaDir, "data");
        // The second OK picks a folder without data/maps and the third dismisses the warning shown
        // for it.
        Assert.False((bool)Call(form, "GetGTASADir"));
        Assert.Equal(PROMPT, DirTxt.Text);

        dialog.SelectedPath = gtaDir;
        Assert.True((bool)Call(form, "GetGTASADir"));
        Assert.Equal(gtaDir, DirTxt.Text);
    }

    [Fact]
    public void DirPrompt_ClearedOnEnter_ShownOnLeaveWhileInvalid()
    {
        // Entering the box while it shows the prompt clears it for typing in normal text colour.
        Call(form, "dirTxt_Enter", DirTxt, EventArgs.Empty);
        Assert.Equal("", DirTxt.Text);
        Assert.Equal(SystemColors.ControlText, DirTxt.ForeColor);

        // Leaving with an empty box brings back the grey prompt.
        Call(form, "dirTxt_Leave", DirTxt, EventArgs.Empty);
        Assert.Equal(PROMPT, DirTxt.Text);
        Assert.Equal(SystemColors.GrayText, DirTxt.ForeColor);

        Call(form, "dirTxt_Enter", DirTxt, EventArgs.Empty);
        DirTxt.Text = gtaDir;
        Call(form, "dirTxt_Leave", DirTxt, EventArgs.Empty);
        // A valid folder stays when the box is left.
        Assert.Equal(gtaDir, DirTxt.Text);
    }

    [Fact]
    public void Drop_FileOrFolderGivesItsFolder_TwoPathsIgnored()
    {
        // A dropped file gives the folder that contains it, shown in normal text colour.
        Drop("Form1_DirTxt_DragDrop", datPath);
        Assert.Equal(Path.Combine(gtaDir, "data"), DirTxt.Text);
        Assert.Equal(SystemColors.ControlText, DirTxt.ForeColor);

        Drop("Form1_DirTxt_DragDrop", gtaDir);
        Assert.Equal(gtaDir, DirTxt.Text);

        // Two paths at once are ignored, so the text stays as before.
        Drop("Form1_DirTxt_DragDrop", datPath, gtaDir);
        Assert.Equal(gtaDir, DirTxt.Text);
    }

    [Fact]
    public void Drop_ShortcutGivesItsTargetFolder()
    {
        string target = Path.Combine(gtaDir, "data");
        // The trailing NUL marks where FileEx stops reading the path.
        byte[] path = Encoding.Default.GetBytes(target + "\0");
        // Header, two-byte ID list size plus its two-byte terminal ID, a 0x1C-byte LinkInfo
        // header, then the path.
        byte[] lnk = new byte[0x4C + 4 + 0x1C + path.Length];
        // The header size field sits at offset 0.
        BitConverter.GetBytes(0x4C).CopyTo(lnk, 0);
        BitConverter.GetBytes(0x3).CopyTo(lnk, 0x14); //HasLinkTargetIDList | HasLinkInfo
        BitConverter.GetBytes((ushort)2).CopyTo(lnk, 0x4C); //IDList: only its terminal ID
        int linkInfo = 0x4C + 4;
        // LinkInfo size counts from its own start to the end of the file.
        BitConverter.GetBytes(lnk.Length - linkInfo).CopyTo(lnk, linkInfo);
        // LinkInfo header size, 0x1C bytes, the same offset at which the path is placed.
        BitConverter.GetBytes(0x1C).CopyTo(lnk, linkInfo + 4);
        BitConverter.GetBytes(0x1).CopyTo(lnk, linkInfo + 8);
        BitConverter.GetBytes(0x1C).CopyTo(lnk, linkInfo + 16); //LocalBasePathOffset
        path.CopyTo(lnk, linkInfo + 0x1C);
        string lnkPath = Path.Combine(gtaDir, "GTA San Andreas.lnk");
        File.WriteAllBytes(lnkPath, lnk);

        Drop("Form1_DirTxt_DragDrop", lnkPath);
        Assert.Equal(target, DirTxt.Text);
    }

    [Fact]
    public void DragEnterPreviewsFolder_DragLeaveRestores()
    {
        // Dragging a folder over the box shows it before anything is dropped.
        Drop("Form1_DirTxt_DragEnter", gtaDir);
        Assert.Equal(gtaDir, DirTxt.Text);

        // Leaving without a drop puts the grey prompt back.
        Call(form, "Form1_DirTxt_DragLeave", form, EventArgs.Empty);
        Assert.Equal(PROMPT, DirTxt.Text);
        Assert.Equal(SystemColors.GrayText, DirTxt.ForeColor);
    }
}
