/*
 * On-screen keyboard dialog. The constructor adds four rows of key buttons through AddKeys, and
 * each key edits the entry box. Shift toggles the case of the letter keys. Prompt shows the form
 * modally and returns the text, or null when the dialog does not end with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Modal on-screen keyboard. Prompt returns the typed text, or null when Cancel is pressed.
    /// The callers compare the text with their codes.
    /// </summary>
    public class TouchKeyboard : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Message;
        private TextBox txt_Entry;
        private Button btn_Shift;
        private Button btn_OK;
        private Button btn_Cancel;

        public TouchKeyboard(string caption, string message)
        {
            InitializeComponent();
            Text = caption;
            lbl_Message.Text = message;
            BackColor = TouchScreen.globalFormColor;
            // Keys are 70 pixels wide, with rows starting at y 120. The seven-key bottom row ends
            // at x 12+6*74+70 = 526, which leaves room for Shift at x 530, y 342.
            AddKeys(this, txt_Entry, new string[] { "1234567890\b", "QWERTYUIOP-", "ASDFGHJKL_.", "ZXCVBNM" }, 12, 120, 70);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Message = new System.Windows.Forms.Label();
            this.txt_Entry = new System.Windows.Forms.TextBox();
            this.btn_Shift = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Message
            // 
            this.lbl_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_Message.Location = new System.Drawing.Point(12, 9);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(806, 55);
            this.lbl_Message.TabIndex = 0;
            this.lbl_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_Entry
            // 
            this.txt_Entry.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F);
            this.txt_Entry.Location = new System.Drawing.Point(12, 67);
            this.txt_Entry.Name = "txt_Entry";
            this.txt_Entry.Size = new System.Drawing.Size(806, 44);
            this.txt_Entry.TabIndex = 1;
            // 
            // btn_Shift
            // 
            this.btn_Shift.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Shift.Location = new System.Drawing.Point(530, 342);
            this.btn_Shift.Name = "btn_Shift";
            this.btn_Shift.Size = new System.Drawing.Size(144, 70);
            this.btn_Shift.TabIndex = 2;
            this.btn_Shift.Text = "Shift";
            this.btn_Shift.UseVisualStyleBackColor = true;
            this.btn_Shift.Click += new System.EventHandler(this.btn_Shift_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_OK.Location = new System.Drawing.Point(12, 422);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(398, 60);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Cancel.Location = new System.Drawing.Point(420, 422);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(398, 60);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // TouchKeyboard
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(830, 494);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.txt_Entry);
            this.Controls.Add(this.btn_Shift);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TouchKeyboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Keyboard";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Lays out one square touch key per character, row by row, from (left, top). A key types
        /// its own label into target; '\b' makes a Del key that removes the last character.
        /// </summary>
        internal static void AddKeys(Form form, TextBox target, string[] rows, int left, int top, int size)
        {
            for (int row = 0; row < rows.Length; row++)
            {
                for (int col = 0; col < rows[row].Length; col++)
                {
                    Button key = new Button();
                    bool delete = rows[row][col] == '\b';
                    key.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
                    // Keys are pitched size+4 apart: column 2 with size 70 lands at x 12+2*74 =
                    // 160.
                    key.Location = new Point(left + col * (size + 4), top + row * (size + 4));
                    key.Size = new Size(size, size);
                    key.Text = delete ? "Del" : rows[row][col].ToString();
                    key.UseVisualStyleBackColor = true;
                    // The key and delete variables are declared inside the loop, so each handler
                    // captures its own button. Because the text comes from key.Text at click time,
                    // letters type in the case Shift last set.
                    key.Click += delegate
                    {
                        if (!delete)
                            target.Text += key.Text;
                        else if (target.Text.Length > 0)
                            target.Text = target.Text.Substring(0, target.Text.Length - 1);
                    };
                    form.Controls.Add(key);
                }
            }
        }

        /// <summary>
        /// OK and Cancel end ShowDialog through their DialogResult (Hide would leave the touch
        /// screen disabled under Mono).
        /// </summary>
        public static string Prompt(string caption, string message)
        {
            TouchKeyboard keyboard = new TouchKeyboard(caption, message);
            // Enter through AcceptButton also gives OK, and Escape through CancelButton gives
            // null. OK with an empty box returns "", not null. The text is read before Dispose.
            string typed = keyboard.ShowDialog() == DialogResult.OK ? keyboard.txt_Entry.Text : null;
            keyboard.Dispose();
            return typed;
        }

        /// <summary>
        /// Switches the letter keys between upper and lower case.
        /// </summary>
        private void btn_Shift_Click(object sender, EventArgs e)
        {
            foreach (Control key in Controls)
            {
                // Only one-character letter buttons match. Digits, '-', '_', '.', Del, Shift, OK
                // and Cancel fail the length or letter test.
                if (key is Button && key.Text.Length == 1 && char.IsLetter(key.Text[0]))
                {
                    key.Text = char.IsUpper(key.Text[0]) ? key.Text.ToLower() : key.Text.ToUpper();
                }
            }
        }
    }
}
