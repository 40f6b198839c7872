using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EbootServerRetriever
{
    /// <summary>
    /// The form wires most of its control events inside property setters rather than in
    /// InitializeComponent. Assigning a control to its property is what connects its handlers.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class Form1 : Form
    {
        /// <summary>
        /// Designer container for non-control components. Dispose releases it only when it is
        /// non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Each field marked AccessedThroughProperty is reached through the property of the same
        /// name. Code should assign the property, not the field, or the control's event handlers
        /// will not be attached.
        /// </summary>
        [AccessedThroughProperty("serverlist")]
        private TextBox _serverlist;
        [AccessedThroughProperty("OpenFileDialog1")]
        private OpenFileDialog _OpenFileDialog1;
        [AccessedThroughProperty("SaveFileDialog1")]
        private SaveFileDialog _SaveFileDialog1;
        [AccessedThroughProperty("Panel1")]
        private Panel _Panel1;
        [AccessedThroughProperty("chkHttp")]
        private CheckBox _chkHttp;
        [AccessedThroughProperty("chkOrg")]
        private CheckBox _chkOrg;
        [AccessedThroughProperty("chkNet")]
        private CheckBox _chkNet;
        [AccessedThroughProperty("chkCom")]
        private CheckBox _chkCom;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        [AccessedThroughProperty("Button3")]
        private Button _Button3;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        [AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        /// <summary>
        /// Win32 ANSI entry point for setting a variable in this process's environment block.
        /// VBByRefStr passes both strings by reference as ANSI buffers. Its only use is setting
        /// HOME before unself.exe is started.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "SetEnvironmentVariableA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        private static extern long SetEnvironmentVariable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpValue);

        /// <summary>
        /// Form-level drag and load handlers are attached before InitializeComponent.
        /// InitializeComponent then assigns every control through its property, and that attaches
        /// the control-level handlers.
        /// </summary>
        public Form1()
        {
            this.DragDrop += this.Form1_DragDrop;
            this.DragEnter += this.Form1_DragEnter;
            this.Load += this.Form1_Load;
            this.InitializeComponent();
        }

        /// <summary>
        /// The finally block makes base.Dispose run even if disposing the component container
        /// throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                    this.components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Docks Panel1 to the top 92 pixels and fills the rest with serverlist. The open dialog is
        /// filtered to *.BIN and *.ELF, and chkCom and chkNet start ticked. The placeholder text
        /// given to TextBox1 here must match the literal that TextBox1_Click compares against.
        /// SuspendLayout and ResumeLayout bracket the setup, so layout runs once at the end and not
        /// after each property change.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.serverlist = new System.Windows.Forms.TextBox();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.chkHttp = new System.Windows.Forms.CheckBox();
            this.chkOrg = new System.Windows.Forms.CheckBox();
            this.chkNet = new System.Windows.Forms.CheckBox();
            this.chkCom = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serverlist
            // 
            this.serverlist.AllowDrop = true;
            this.serverlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverlist.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverlist.Location = new System.Drawing.Point(0, 92);
            this.serverlist.Multiline = true;
            this.serverlist.Name = "serverlist";
            this.serverlist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.serverlist.Size = new System.Drawing.Size(473, 198);
            this.serverlist.TabIndex = 3;
            this.serverlist.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            this.OpenFileDialog1.Filter = "EBOOT|*.BIN;*.ELF";
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.Filter = "Text Documents (*.txt)|*.txt|All Files (*.*)|*.*";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.chkHttp);
            this.Panel1.Controls.Add(this.chkOrg);
            this.Panel1.Controls.Add(this.chkNet);
            this.Panel1.Controls.Add(this.chkCom);
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Controls.Add(this.Button3);
            this.Panel1.Controls.Add(this.Button2);
            this.Panel1.Controls.Add(this.TextBox1);
            this.Panel1.Controls.Add(this.Button1);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(473, 92);
            this.Panel1.TabIndex = 11;
            // 
            // chkHttp
            // 
            this.chkHttp.AutoSize = true;
            this.chkHttp.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHttp.Location = new System.Drawing.Point(15, 66);
            this.chkHttp.Name = "chkHttp";
            this.chkHttp.Size = new System.Drawing.Size(65, 20);
            this.chkHttp.TabIndex = 19;
            this.chkHttp.Text = "http(s)";
            this.chkHttp.UseVisualStyleBackColor = true;
            // 
            // chkOrg
            // 
            this.chkOrg.AutoSize = true;
            this.chkOrg.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOrg.Location = new System.Drawing.Point(202, 66);
            this.chkOrg.Name = "chkOrg";
            this.chkOrg.Size = new System.Drawing.Size(50, 20);
            this.chkOrg.TabIndex = 18;
            this.chkOrg.Text = ".org";
            this.chkOrg.UseVisualStyleBackColor = true;
            // 
            // chkNet
            // 
            this.chkNet.AutoSize = true;
            this.chkNet.Checked = true;
            this.chkNet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNet.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNet.Location = new System.Drawing.Point(147, 66);
            this.chkNet.Name = "chkNet";
            this.chkNet.Size = new System.Drawing.Size(49, 20);
            this.chkNet.TabIndex = 17;
            this.chkNet.Text = ".net";
            this.chkNet.UseVisualStyleBackColor = true;
            // 
            // chkCom
            // 
            this.chkCom.AutoSize = true;
            this.chkCom.Checked = true;
            this.chkCom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCom.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCom.Location = new System.Drawing.Point(86, 66);
            this.chkCom.Name = "chkCom";
            this.chkCom.Size = new System.Drawing.Size(55, 20);
            this.chkCom.TabIndex = 16;
            this.chkCom.Text = ".com";
            this.chkCom.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(12, 45);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(73, 16);
            this.Label1.TabIndex = 15;
            this.Label1.Text = "Search for:";
            // 
            // Button3
            // 
            this.Button3.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button3.Location = new System.Drawing.Point(260, 57);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(58, 29);
            this.Button3.TabIndex = 14;
            this.Button3.Text = "Save...";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            this.Button2.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button2.Location = new System.Drawing.Point(385, 15);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(76, 27);
            this.Button2.TabIndex = 13;
            this.Button2.Text = "Browse...";
            this.Button2.UseVisualStyleBackColor = true;
            // 
            // TextBox1
            // 
            this.TextBox1.AllowDrop = true;
            this.TextBox1.Font = new System.Drawing.Font("Tahoma", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox1.Location = new System.Drawing.Point(12, 16);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(367, 26);
            this.TextBox1.TabIndex = 12;
            this.TextBox1.Text = "Drag EBOOT to window or click browse";
            this.TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Button1
            // 
            this.Button1.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button1.Location = new System.Drawing.Point(324, 48);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(137, 38);
            this.Button1.TabIndex = 11;
            this.Button1.Text = "Retrieve Server List";
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 290);
            this.Controls.Add(this.serverlist);
            this.Controls.Add(this.Panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EbootServerRetriever // someuser @ forum.example";
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each setter first removes the handlers from the old control, then adds them to the new
        /// one. A delegate built again from the same instance method compares equal, so -= removes
        /// the earlier subscription. Without that, a reassigned property would leave the old
        /// control still raising into this form. Synchronized takes a lock on the form instance for
        /// the swap.
        /// </summary>
        internal virtual TextBox serverlist
        {
            get
            {
                return this._serverlist;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DragEventHandler dragEnterHandler = new DragEventHandler(this.serverlist_DragEnter);
                DragEventHandler dragDropHandler = new DragEventHandler(this.serverlist_DragDrop);
                if (this._serverlist != null)
                {
                    this._serverlist.DragEnter -= dragEnterHandler;
                    this._serverlist.DragDrop -= dragDropHandler;
                }
                this._serverlist = value;
                if (this._serverlist != null)
                {
                    this._serverlist.DragEnter += dragEnterHandler;
                    this._serverlist.DragDrop += dragDropHandler;
                }
            }
        }

        /// <summary>
        /// FileOk on the open dialog is what copies the chosen path into TextBox1. Button2_Click
        /// ignores the return value of ShowDialog.
        /// </summary>
        internal virtual OpenFileDialog OpenFileDialog1
        {
            get
            {
                return this._OpenFileDialog1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                CancelEventHandler fileOkHandler = new CancelEventHandler(this.OpenFileDialog1_FileOk);
                if (this._OpenFileDialog1 != null)
                {
                    this._OpenFileDialog1.FileOk -= fileOkHandler;
                }
                this._OpenFileDialog1 = value;
                if (this._OpenFileDialog1 != null)
                {
                    this._OpenFileDialog1.FileOk += fileOkHandler;
                }
            }
        }

        /// <summary>
        /// FileOk on the save dialog is where the file is actually written.
        /// </summary>
        internal virtual SaveFileDialog SaveFileDialog1
        {
            get
            {
                return this._SaveFileDialog1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                CancelEventHandler fileOkHandler = new CancelEventHandler(this.SaveFileDialog1_FileOk);
                if (this._SaveFileDialog1 != null)
                {
                    this._SaveFileDialog1.FileOk -= fileOkHandler;
                }
                this._SaveFileDialog1 = value;
                if (this._SaveFileDialog1 != null)
                {
                    this._SaveFileDialog1.FileOk += fileOkHandler;
                }
            }
        }

        /// <summary>
        /// Panel1 covers the top of the form and takes its own drag events. It needs its own
        /// handlers for a file dropped over it to be accepted.
        /// </summary>
        internal virtual Panel Panel1
        {
            get
            {
                return this._Panel1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DragEventHandler dragEnterHandler = new DragEventHandler(this.Panel1_DragEnter);
                DragEventHandler dragDropHandler = new DragEventHandler(this.Panel1_DragDrop);
                if (this._Panel1 != null)
                {
                    this._Panel1.DragEnter -= dragEnterHandler;
                    this._Panel1.DragDrop -= dragDropHandler;
                }
                this._Panel1 = value;
                if (this._Panel1 != null)
                {
                    this._Panel1.DragEnter += dragEnterHandler;
                    this._Panel1.DragDrop += dragDropHandler;
                }
            }
        }

        /// <summary>
        /// The four checkboxes have no handlers. Button1_Click reads their Checked state only at
        /// the moment the scan starts.
        /// </summary>
        internal virtual CheckBox chkHttp
        {
            get
            {
                return this._chkHttp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._chkHttp = value;
            }
        }

        internal virtual CheckBox chkOrg
        {
            get
            {
                return this._chkOrg;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._chkOrg = value;
            }
        }

        internal virtual CheckBox chkNet
        {
            get
            {
                return this._chkNet;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._chkNet = value;
            }
        }

        internal virtual CheckBox chkCom
        {
            get
            {
                return this._chkCom;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._chkCom = value;
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return this._Label1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Label1 = value;
            }
        }

        /// <summary>
        /// Button3 is the Save button. Its click opens the save dialog.
        /// </summary>
        internal virtual Button Button3
        {
            get
            {
                return this._Button3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.Button3_Click);
                if (this._Button3 != null)
                {
                    this._Button3.Click -= clickHandler;
                }
                this._Button3 = value;
                if (this._Button3 != null)
                {
                    this._Button3.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// Button2 is the Browse button. Its click opens the open dialog.
        /// </summary>
        internal virtual Button Button2
        {
            get
            {
                return this._Button2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.Button2_Click);
                if (this._Button2 != null)
                {
                    this._Button2.Click -= clickHandler;
                }
                this._Button2 = value;
                if (this._Button2 != null)
                {
                    this._Button2.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// TextBox1 holds the input path. It takes drops like the other controls and clears its
        /// placeholder text on click.
        /// </summary>
        internal virtual TextBox TextBox1
        {
            get
            {
                return this._TextBox1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                DragEventHandler dragEnterHandler = new DragEventHandler(this.TextBox1_DragEnter);
                DragEventHandler dragDropHandler = new DragEventHandler(this.TextBox1_DragDrop);
                EventHandler clickHandler = new EventHandler(this.TextBox1_Click);
                if (this._TextBox1 != null)
                {
                    this._TextBox1.DragEnter -= dragEnterHandler;
                    this._TextBox1.DragDrop -= dragDropHandler;
                    this._TextBox1.Click -= clickHandler;
                }
                this._TextBox1 = value;
                if (this._TextBox1 != null)
                {
                    this._TextBox1.DragEnter += dragEnterHandler;
                    this._TextBox1.DragDrop += dragDropHandler;
                    this._TextBox1.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// Button1 starts the scan.
        /// </summary>
        internal virtual Button Button1
        {
            get
            {
                return this._Button1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.Button1_Click);
                if (this._Button1 != null)
                {
                    this._Button1.Click -= clickHandler;
                }
                this._Button1 = value;
                if (this._Button1 != null)
                {
                    this._Button1.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// Runs only when the user confirms a file in the open dialog. The path it stores is what
        /// Button1_Click validates and reads.
        /// </summary>
        private void OpenFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            TextBox1.Text = OpenFileDialog1.FileName;
        }

        /// <summary>
        /// Passing false for append overwrites any existing file with the current serverlist text
        /// exactly as shown, including any edits the user made.
        /// </summary>
        private void SaveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            My.MyProject.Computer.FileSystem.WriteAllText(SaveFileDialog1.FileName, serverlist.Text, false);
        }

        /// <summary>
        /// Every dropped path overwrites TextBox1 in turn, so only the last one stays. Dropping
        /// a.bin and then b.elf in one gesture leaves b.elf.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                TextBox1.Text = file;
            }
        }

        /// <summary>
        /// Sets Copy only when the data is a file list. Otherwise Effect stays None, so the drop is
        /// refused and no DragDrop follows. The same pair of handlers is repeated for serverlist,
        /// Panel1 and TextBox1, because a child control receives drags over its own area instead of
        /// the form.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Same as Form1_DragDrop. A file dropped on the results box sets the input path; it does
        /// not change the results.
        /// </summary>
        private void serverlist_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                TextBox1.Text = file;
            }
        }

        /// <summary>
        /// Same file-list check as Form1_DragEnter, applied to the results box.
        /// </summary>
        private void serverlist_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Clears the text only while it still equals the placeholder set in InitializeComponent. A
        /// path the user typed or dropped is left alone on later clicks.
        /// </summary>
        private void TextBox1_Click(object sender, EventArgs e)
        {
            if (TextBox1.Text == "Drag EBOOT to window or click browse")
            {
                TextBox1.Text = "";
            }
        }

        /// <summary>
        /// Same as Form1_DragDrop, for drops that land on the top panel.
        /// </summary>
        private void Panel1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                TextBox1.Text = file;
            }
        }

        /// <summary>
        /// Same file-list check as Form1_DragEnter, for the top panel.
        /// </summary>
        private void Panel1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Same as Form1_DragDrop, for drops straight onto the path box.
        /// </summary>
        private void TextBox1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                TextBox1.Text = file;
            }
        }

        /// <summary>
        /// Same file-list check as Form1_DragEnter, for the path box.
        /// </summary>
        private void TextBox1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Validates the path, turns a .BIN into kit\EBOOT.ELF when needed, reads the file as one
        /// string and scans it. Links are scanned first, then .com, then .net, then .org. Each scan
        /// deletes what it matched from the text, so an http link containing a .com host is not
        /// listed again by the .com scan. The whole run, including waiting for unself.exe, happens
        /// on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void Button1_Click(object sender, EventArgs e)
        {
            // The existence check comes before the extension check, so a missing file reports
            // "Cannot find" even when its extension is also wrong.
            if (!My.MyProject.Computer.FileSystem.FileExists(TextBox1.Text))
            {
                Interaction.MsgBox("Error: Cannot find " + TextBox1.Text, MsgBoxStyle.OkOnly, null);
            }
            else if ((Strings.Right(TextBox1.Text, 4) != ".BIN") & (Strings.Right(TextBox1.Text, 4) != ".bin") & (Strings.Right(TextBox1.Text, 4) != ".ELF") & (Strings.Right(TextBox1.Text, 4) != ".elf"))
            {
                // Reached when the last four characters are none of .BIN, .bin, .ELF or .elf. A
                // mixed-case name such as game.Bin is rejected, and the message quotes those four
                // characters.
                Interaction.MsgBox("Error: " + Strings.Right(TextBox1.Text, 4) + " is not a valid file type", MsgBoxStyle.OkOnly, null);
            }
            else
            {
                // Any EBOOT.ELF left by an earlier run is deleted first. Otherwise a failed
                // unself.exe run would leave the old file to pass the existence check below and be
                // scanned as if it were the new one.
                if (My.MyProject.Computer.FileSystem.FileExists(Application.StartupPath + "\\kit\\EBOOT.ELF"))
                    FileSystem.Kill(Application.StartupPath + "\\kit\\EBOOT.ELF");
                // An .ELF input is scanned in place. Only the .BIN branch redirects strFilename.
                string strFilename = TextBox1.Text;
                if (Strings.Right(TextBox1.Text, 4) == ".BIN" | Strings.Right(TextBox1.Text, 4) == ".bin")
                {
                    // HOME is set in this process's environment, which the process started next
                    // inherits. unself.exe therefore runs with HOME pointing at the kit folder.
                    string lpName = "HOME";
                    string lpValue = Application.StartupPath + "\\kit\\";
                    SetEnvironmentVariable(ref lpName, ref lpValue);
                    // Both the input path and the output path are wrapped in quotes, so paths
                    // containing spaces pass as single arguments. The hidden window keeps a
                    // console from flashing up.
                    ProcessStartInfo processStartInfo = new ProcessStartInfo(Application.StartupPath + "\\kit\\unself.exe")
                    {
                        Arguments = "\"" + TextBox1.Text + "\" \"" + Application.StartupPath + "\\kit\\EBOOT.ELF\"",
                        WindowStyle = ProcessWindowStyle.Hidden
                    };
                    // WaitForExit blocks until unself.exe ends, so the output file exists, or is
                    // known to be missing, before the check below.
                    using (Process process = Process.Start(processStartInfo))
                        process.WaitForExit();
                    // From here on the converted output is read, not the original .BIN.
                    strFilename = Application.StartupPath + "\\kit\\EBOOT.ELF";
                }
                // Catches a conversion that produced no file, as well as an .ELF path that
                // disappeared after the first check.
                if (!My.MyProject.Computer.FileSystem.FileExists(strFilename))
                {
                    Interaction.MsgBox("Error: Couldn't find " + strFilename, MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    // The old results are cleared, and the button is disabled until the scan below
                    // finishes and re-enables it.
                    serverlist.Text = "";
                    Button1.Enabled = false;
                    // The whole file is read into one string, so the binary's readable text and
                    // its control bytes sit side by side.
                    string text = My.MyProject.Computer.FileSystem.ReadAllText(strFilename);
                    // Control bytes, space and "?" become "." so that a domain ending at a
                    // terminator still matches ".com." and its neighbours. The step runs before the
                    // link scan, so that a link candidate ends at the next control bytes.
                    if (chkHttp.Checked | chkCom.Checked | chkNet.Checked | chkOrg.Checked)
                    {
                        // Each Replace runs over the whole string with a binary, case-sensitive
                        // comparison; -1 means no limit on replacements.
                        text = Strings.Replace(text, "\0", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, "\x0001", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, "\b", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, "\t", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, "\n", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, "\r", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, " ", ".", 1, -1, CompareMethod.Binary);
                        text = Strings.Replace(text, "?", ".", 1, -1, CompareMethod.Binary);
                    }
                    if (chkHttp.Checked)
                    {
                        while (Strings.InStr(text, "http://", CompareMethod.Binary) != 0)
                        {
                            string[] parts = Strings.Split(text, "http://");
                            parts = Strings.Split(parts[1], "..");
                            string link = parts[0];
                            if ((Strings.Left(link, 1) != "%") & (Strings.InStr(link, "<", CompareMethod.Binary) == 0))
                                serverlist.Text = serverlist.Text + "\r\n" + link + "\r\n";
                            text = Strings.Replace(text, "http://" + link, "", 1, -1, CompareMethod.Binary);
                        }
                        while (Strings.InStr(text, "https://", CompareMethod.Binary) != 0)
                        {
                            string[] parts = Strings.Split(text, "https://");
                            parts = Strings.Split(parts[1], "..");
                            string link = parts[0];
                            if ((Strings.Left(link, 1) != "%") & (Strings.InStr(link, "<", CompareMethod.Binary) == 0))
                                serverlist.Text = serverlist.Text + "\r\n" + link + "\r\n";
                            text = Strings.Replace(text, "https://" + link, "", 1, -1, CompareMethod.Binary);
                        }
                    }
                    if (chkCom.Checked)
                    {
                        // Each pass takes up to 35 characters before the first ".com." as the
                        // candidate. It removes that candidate plus ".com." from the text, which
                        // always deletes the first occurrence, so the loop ends. For
                        // "..ab.site.com.x", Right(35) gives "..ab.site".
                        while (Strings.InStr(text, ".com.", CompareMethod.Binary) != 0)
                        {
                            string[] parts = Strings.Split(text, ".com.");
                            string fragment = Strings.Right(parts[0], 35);
                            text = Strings.Replace(text, fragment + ".com.", "", 1, -1, CompareMethod.Binary);
                            if (Strings.InStr(fragment, "//", CompareMethod.Binary) != 0)
                            {
                                parts = Strings.Split(fragment, "//");
                                fragment = parts[1];
                            }
                            int length = 2;
                            string pair = "";
                            // Steps back from the end one character at a time until it finds
                            // "..", then keeps what follows. For "ab..xyz.site" the loop stops at
                            // length 10, which then becomes 11, and Right(11 - 3) gives
                            // "xyz.site".
                            if (Strings.InStr(fragment, "..", CompareMethod.Binary) != 0)
                            {
                                while (pair != "..")
                                {
                                    pair = Strings.Left(Strings.Right(fragment, length), 2);
                                    length = checked(length + 1);
                                }
                                fragment = Strings.Right(fragment, checked(length - 3));
                            }
                            // Drops one leading dot, so ".site" becomes "site".
                            if (Strings.Left(fragment, 1) == ".")
                                fragment = Strings.Right(fragment, checked(Strings.Len(fragment) - 1));
                            // A candidate containing "@", such as one shaped like user@host, is
                            // consumed but not listed. An empty candidate is listed as a bare
                            // ".com" line, which the cleanup below removes.
                            if (Strings.InStr(fragment, "@", CompareMethod.Binary) == 0)
                                serverlist.Text = serverlist.Text + "\r\n" + fragment + ".com";
                        }
                    }
                    // Same steps as the .com scan with ".net." as the marker. A change to one of
                    // these three blocks needs the same change in the other two.
                    if (chkNet.Checked)
                    {
                        while (Strings.InStr(text, ".net.", CompareMethod.Binary) != 0)
                        {
                            string[] parts = Strings.Split(text, ".net.");
                            string fragment = Strings.Right(parts[0], 35);
                            text = Strings.Replace(text, fragment + ".net.", "", 1, -1, CompareMethod.Binary);
                            if (Strings.InStr(fragment, "//", CompareMethod.Binary) != 0)
                            {
                                parts = Strings.Split(fragment, "//");
                                fragment = parts[1];
                            }
                            int length = 2;
                            string pair = "";
                            if (Strings.InStr(fragment, "..", CompareMethod.Binary) != 0)
                            {
                                while (pair != "..")
                                {
                                    pair = Strings.Left(Strings.Right(fragment, length), 2);
                                    length = checked(length + 1);
                                }
                                fragment = Strings.Right(fragment, checked(length - 3));
                            }
                            if (Strings.Left(fragment, 1) == ".")
                                fragment = Strings.Right(fragment, checked(Strings.Len(fragment) - 1));
                            if (Strings.InStr(fragment, "@", CompareMethod.Binary) == 0)
                                serverlist.Text = serverlist.Text + "\r\n" + fragment + ".net";
                        }
                    }
                    // Same steps as the .com scan with ".org." as the marker.
                    if (chkOrg.Checked)
                    {
                        while (Strings.InStr(text, ".org.", CompareMethod.Binary) != 0)
                        {
                            string[] parts = Strings.Split(text, ".org.");
                            string fragment = Strings.Right(parts[0], 35);
                            text = Strings.Replace(text, fragment + ".org.", "", 1, -1, CompareMethod.Binary);
                            if (Strings.InStr(fragment, "//", CompareMethod.Binary) != 0)
                            {
                                parts = Strings.Split(fragment, "//");
                                fragment = parts[1];
                            }
                            int length = 2;
                            string pair = "";
                            if (Strings.InStr(fragment, "..", CompareMethod.Binary) != 0)
                            {
                                while (pair != "..")
                                {
                                    pair = Strings.Left(Strings.Right(fragment, length), 2);
                                    length = checked(length + 1);
                                }
                                fragment = Strings.Right(fragment, checked(length - 3));
                            }
                            if (Strings.Left(fragment, 1) == ".")
                                fragment = Strings.Right(fragment, checked(Strings.Len(fragment) - 1));
                            if (Strings.InStr(fragment, "@", CompareMethod.Binary) == 0)
                                serverlist.Text = serverlist.Text + "\r\n" + fragment + ".org";
                        }
                    }
                    // Merges the blank lines that come from the link entries' trailing and leading
                    // breaks. "\r\nA\r\n\r\nB\r\n" becomes "\r\nA\r\nB\r\n".
                    serverlist.Text = Strings.Replace(serverlist.Text, "\r\n\r\n", "\r\n", 1, -1, CompareMethod.Binary);
                    // Strips the bare ".com" entries that empty candidates produced. The next two
                    // lines do the same for .net and .org.
                    serverlist.Text = Strings.Replace(serverlist.Text, "\r\n.com", "", 1, -1, CompareMethod.Binary);
                    serverlist.Text = Strings.Replace(serverlist.Text, "\r\n.net", "", 1, -1, CompareMethod.Binary);
                    serverlist.Text = Strings.Replace(serverlist.Text, "\r\n.org", "", 1, -1, CompareMethod.Binary);
                    // Double quotes picked up from the binary are removed from every entry.
                    serverlist.Text = Strings.Replace(serverlist.Text, "\"", "", 1, -1, CompareMethod.Binary);
                    // The converted temporary file is deleted once the scan is done, so it does
                    // not sit in the kit folder between runs.
                    if (My.MyProject.Computer.FileSystem.FileExists(Application.StartupPath + "\\kit\\EBOOT.ELF"))
                        FileSystem.Kill(Application.StartupPath + "\\kit\\EBOOT.ELF");
                    Button1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Clears the last name and starts in the program folder. The chosen path arrives through
        /// OpenFileDialog1_FileOk, not through the return value of ShowDialog.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.FileName = "";
            OpenFileDialog1.InitialDirectory = Application.StartupPath;
            OpenFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Clears the last name and starts in the program folder. Writing happens in
        /// SaveFileDialog1_FileOk, and only if the user confirms.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            SaveFileDialog1.FileName = "";
            SaveFileDialog1.InitialDirectory = Application.StartupPath;
            SaveFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Interaction.Command returns the arguments that follow the program name. Quotes are
        /// stripped, so an argument given as "\"my game\\EBOOT.BIN\"" becomes a plain path that the
        /// Retrieve button can open. With no arguments the placeholder text stays.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (Interaction.Command() != "")
                TextBox1.Text = Strings.Replace(Interaction.Command(), "\"", "", 1, -1, CompareMethod.Binary);
        }
    }
}
