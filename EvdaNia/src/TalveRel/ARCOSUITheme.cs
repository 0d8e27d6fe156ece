/*
 * Applies a fixed look and translated captions to WinForms forms by walking each control tree
 * recursively and switching on the exact runtime type name of every child. ResetFormControlValues
 * sets fonts, colors and sizes and wires the button and menu handlers. CultureWiseTextSetting
 * replaces captions with entries from a .resx file whose path must first be placed in _ResxFile,
 * and it caches the loaded set in resxSet for GetString and the column-header painter. The menu
 * hover handlers share static slots for the top-level items and the current item, so every form
 * that uses them edits the same state. ShowFormLoading starts a thread that marshals back to the
 * form's UI thread to show a timed please-wait window.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CYSALIOPleaseWaitControl;

namespace TalveRel
{
    /// <summary>
    /// All state lives in static fields, so the fonts, colors, loaded resource set and menu
    /// highlight slots are shared by every form in the process rather than held per form.
    /// </summary>
    public static class ARCOSUITheme
    {
        // for font 8 normal
        public static Font _FontSmall = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
        //for font 8 bold
        public static Font _FontSmallBold = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
        //for font 9 normal
        public static Font _FontLarge = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
        //for font 9.75 normal
        public static Font _FontExtraLarge = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular);
        //for font 9.75 bold
        public static Font _FontExtraLargeBold = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
        /// <summary>
        /// Used only for buttons whose text is exactly three dots. These Font objects are each
        /// handed to many controls at once, so one instance is shared and must stay alive as long
        /// as any themed control shows it.
        /// </summary>
        public static Font _FontForDots = new Font("Tahoma", 8.25F, FontStyle.Bold);
        
        public static Color _BackColorSteelBlue = Color.SteelBlue;
        public static Color _BackColorWhite = Color.White;
        public static Color _BackColorLightSteelBlue = Color.LightSteelBlue;

        public static Color _ForeColorSteelBlue = Color.SteelBlue;
        public static Color _ForeColorWhite = Color.White;        
        public static Color _ForeColorBlack = Color.Black;        
        /// <summary>
        /// Dark gray with red, green and blue each 64, used as the default text color for most
        /// themed inputs and labels.
        /// </summary>
        public static Color _ForeColorCustomGray = Color.FromArgb(64, 64, 64);

        public static Color _BorderColorSteelBlue = Color.SteelBlue;
        /// <summary>
        /// Scratch holder for a system color that ResetFormControlValues compares against. It is
        /// reassigned before each use, so its starting value matters only until the first Panel or
        /// Label is reached.
        /// </summary>
        static Pen _pen = SystemPens.Control;
                       
        public static Image _BackgroundImageBlue = null;
        public static Image _BackgroundImageWhite = null;

        /// <summary>
        /// Last menu item touched by a hover, a click or the wiring loop in AddingEventsToControls.
        /// The child-item hover handlers recolor whatever it points at.
        /// </summary>
        public static ToolStripMenuItem _ToolStripCurrentMenuItem = null;
        /// <summary>
        /// Slots filled lazily by ToolStripMenuItem_MouseEnter when a top-level item with the
        /// matching caption is first hovered. Until then they stay null and the reset loops skip
        /// them. A second menu with the same captions overwrites the slot, so only the latest item
        /// is reset.
        /// </summary>
        public static ToolStripMenuItem _ToolStripMenuItem_File = null;
        public static ToolStripMenuItem _ToolStripMenuItem_Manage = null;
        public static ToolStripMenuItem _ToolStripMenuItem_Tools = null;
        public static ToolStripMenuItem _ToolStripMenuItem_MySession = null;
        public static ToolStripMenuItem _ToolStripMenuItem_Help = null;
        public static ToolStripMenuItem _ToolStripMenuItem_SelectLOBProfile = null;
        public static ToolStripMenuItem _ToolStripMenuItem_RefreshAccessRights = null;
        public static ToolStripMenuItem _ToolStripMenuItem_SelectAdminGroup = null;
        public static ToolStripMenuItem _ToolStripMenuItem_Menu = null;

        /// <summary>
        /// Path of the .resx file used for translation. CultureWiseTextSetting does nothing while
        /// it is null, and ApplyCurrentLanguageAndCulture reopens this file on every call.
        /// </summary>
        public static String _ResxFile;
        /// <summary>
        /// Loaded once from _ResxFile by the first CultureWiseTextSetting call that finds it null,
        /// then kept. Changing _ResxFile afterwards has no effect on it unless this field is set
        /// back to null.
        /// </summary>
        public static ResXResourceSet resxSet;
        public static ArrayList _arr = new ArrayList();

        /// <summary>
        /// Holds the most recent thread started by ShowFormLoading. Starting a new one replaces the
        /// reference without waiting for the earlier thread.
        /// </summary>
        public static Thread _thLoadingNotify = null;

        /// <summary>
        /// Themes pControl and its whole subtree in place. For each child it first recurses into
        /// the child's own children, then styles the child by the exact full name of its runtime
        /// type. Subclasses of a listed control therefore match no case and keep their look.
        /// </summary>
        public static ArrayList ResetFormControlValues(Control pControl)
        {
            // Errors are rethrown to the caller unchanged, whereas the other methods here show a
            // message box. The finally block forces a collection on every call, including each
            // recursive one.
            try
            {
                // need to apply for only all main forms 
                if (pControl.Text != "SELLERIX PAM Server Manager" && pControl.Text != "frmAccessControl")
                {
                    // Only a control whose direct base type is Form gets the white background, so
                    // forms derived through an intermediate base class keep theirs. The two
                    // captions checked above are exempt by their text.
                    if (pControl.GetType().BaseType.ToString().Trim() == "System.Windows.Forms.Form")
                    {
                        pControl.BackColor = Color.White;
                    }
                }

                foreach (Control ctrl in pControl.Controls)
                {                                
                    // Recursion comes before the parent-type check below. Grandchildren inside a
                    // DataGridViewAutoFilter are therefore still themed, even though its direct
                    // children are skipped.
                    if (ctrl.Controls.Count > 0) ResetFormControlValues(ctrl);
                    // Direct children of a QuareTix.DataGridViewAutoFilter are left untouched.
                    if (pControl.GetType() == typeof(QuareTix.DataGridViewAutoFilter))
                    { }
                    else
                    {
                        switch (ctrl.GetType().ToString())
                        {
                            // Each status item gets the blue background, white text and the 9.75
                            // point font, and the strip itself is given a fixed size.
                            case "System.Windows.Forms.StatusStrip":
                                ctrl.BackColor = _BackColorSteelBlue;
                                ctrl.Size = new Size(1233, 28);
                                for (int k = 0; k < ((StatusStrip)ctrl).Items.Count; k++)
                                {
                                    ((StatusStrip)ctrl).Items[k].BackColor = _BackColorSteelBlue;
                                    ((StatusStrip)ctrl).Items[k].Font = _FontExtraLarge;
                                    ((StatusStrip)ctrl).Items[k].ForeColor = _ForeColorWhite;
                                }
                                break;

                            // The strip's parent is recolored too, so the area around the menu
                            // matches it. Hover handlers are wired before the items are styled.
                            case "System.Windows.Forms.MenuStrip":

                                ((MenuStrip)ctrl).Parent.BackColor = _BackColorSteelBlue;
                                ((MenuStrip)ctrl).BackColor = _BackColorSteelBlue;
                                ((MenuStrip)ctrl).ForeColor = _ForeColorWhite;
                                ((MenuStrip)ctrl).Size = new Size(1233, 25);
                                ((MenuStrip)ctrl).Padding = new Padding(6, 2, 0, 0);
                                // Subscribes hover handlers to every top-level and nested menu
                                // item. Calling ResetFormControlValues again on the same form
                                // subscribes them again, and each event then repeats the same
                                // color changes.
                                AddingEventsToControls(((MenuStrip)ctrl));

                                for (int k = 0; k < ((MenuStrip)ctrl).Items.Count; k++)
                                {
                                    // These are exact type matches. Separators and other item
                                    // kinds fall through, and only items of exactly
                                    // ToolStripComboBox get the combo styling.
                                    if (((MenuStrip)ctrl).Items[k].GetType() == typeof(ToolStripMenuItem))
                                    {
                                        ToolStripMenuItem Item = (ToolStripMenuItem)((MenuStrip)ctrl).Items[k];
                                        Item.BackColor = _BackColorSteelBlue;
                                        Item.Font = _FontExtraLarge;
                                        Item.ForeColor = _ForeColorWhite;
                                        Item.Padding = new Padding(4, 0, 4, 20);                                        
                                        // Dropdown items at every depth get the 9.75 point font
                                        // and a white background through ChangeDisplayStyle.
                                        ChangeDisplayStyle(Item);
                                    }
                                    else if (((MenuStrip)ctrl).Items[k].GetType() == typeof(ToolStripComboBox))
                                    {
                                        ToolStripComboBox Item = (ToolStripComboBox)((MenuStrip)ctrl).Items[k];
                                        Item.Font = _FontSmall;
                                        Item.ForeColor = _ForeColorCustomGray;
                                        // Combo boxes on the menu get a fixed 175 by 25 size and
                                        // the small gray font.
                                        Item.Size = new Size(175, 25);                                        
                                    }
                                }
                                break;
                            case "System.Windows.Forms.MenuStrip.ControlCollection":
                                break;
                            case "System.Windows.Forms.Panel":                                
                                // A panel is whitened only while its background still equals the
                                // system Control color, that is, when it was never given a custom
                                // color. _pen is refreshed first because the Label case leaves it
                                // holding the ControlText color.
                                _pen = SystemPens.Control;
                                if (ctrl.BackColor == _pen.Color)
                                    ctrl.BackColor = _BackColorWhite;

                                break;
                            case "System.Windows.Forms.PictureBox":                                
                                // PictureBoxes with a WhiteSmoke background keep it. Any other
                                // color, custom ones included, is replaced with white.
                                if (ctrl.BackColor != Color.WhiteSmoke)
                                    ctrl.BackColor = _BackColorWhite;

                                break;
                            // Children inside the group box were themed before this point, so
                            // fonts they were given explicitly are kept. Children whose type has
                            // no case here, and which still inherit their font, take on this bold
                            // font.
                            case "System.Windows.Forms.GroupBox":                                
                                ctrl.BackColor = _BackColorWhite;
                                ctrl.Font = _FontExtraLargeBold;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            case "System.Windows.Forms.SplitContainer":                                
                                ctrl.BackColor = _BackColorWhite;
                                break;
                            case "System.Windows.Forms.TabControl":
                                ctrl.BackColor = _BackColorWhite;
                                ctrl.Font = _FontLarge;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                
                                // Each page is set to white explicitly because a page carries its
                                // own background, separate from the tab control's.
                                foreach (TabPage page in ((TabControl)ctrl).TabPages)
                                {
                                    page.BackColor = Color.White;
                                }
                                break;
                            case "System.Windows.Forms.Label":                                
                                // _pen is switched to the system ControlText color for the
                                // comparison on the next line.
                                _pen = SystemPens.ControlText;
                                // A label still at the designer default, 8.25 point plain text in
                                // the system text color, becomes the 8 point theme font in gray.
                                // Any other label keeps its size and color but is moved to the
                                // theme's font family.
                                if ((((Label)ctrl).Font.Size == 8.25 && ((Label)ctrl).ForeColor == _pen.Color && ((Label)ctrl).Font.Bold == false && ((Label)ctrl).Font.Italic == false) && (((Label)ctrl).Font.Underline == false))
                                {
                                    ctrl.Font = _FontSmall;
                                    ctrl.ForeColor = _ForeColorCustomGray;
                                }
                                else
                                {
                                    // Only one style survives, checked in the order bold, italic,
                                    // underline. A 10 point bold italic label becomes 10 point
                                    // bold, and a 12 point italic underlined one becomes 12 point
                                    // italic.
                                    if (((Label)ctrl).Font.Bold == true)
                                        ctrl.Font = new Font("Microsoft Sans Serif", ((Label)ctrl).Font.Size, FontStyle.Bold);
                                    else if (((Label)ctrl).Font.Italic == true)
                                        ctrl.Font = new Font("Microsoft Sans Serif", ((Label)ctrl).Font.Size, FontStyle.Italic);
                                    else if (((Label)ctrl).Font.Underline == true)
                                        ctrl.Font = new Font("Microsoft Sans Serif", ((Label)ctrl).Font.Size, FontStyle.Underline);
                                    else
                                        ctrl.Font = new Font("Microsoft Sans Serif", ((Label)ctrl).Font.Size);
                                }
        
                                break;
                            case "System.Windows.Forms.CheckBox":                                                                
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            case "System.Windows.Forms.RadioButton":                                
                                ctrl.Font = _FontLarge;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            case "System.Windows.Forms.LinkLabel":
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            // Grid lines are turned on, and the three draw handlers below are
                            // subscribed again on each themed pass.
                            case "System.Windows.Forms.ListView":                                
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                ((ListView)ctrl).GridLines = true;
                                ((ListView)ctrl).OwnerDraw = false;
                                ((ListView)ctrl).DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(ListView_DrawColumnHeader);
                                ((ListView)ctrl).DrawItem += new DrawListViewItemEventHandler(ListView_DrawItem);
                                ((ListView)ctrl).DrawSubItem += new DrawListViewSubItemEventHandler(ListView_DrawSubItem);
                                break;
                            case "System.Windows.Forms.DataGridView":
                                ((DataGridView)ctrl).Font = _FontSmall;
                                ((DataGridView)ctrl).BackColor = _BackColorWhite;
                                // One style object is shared by the column and row headers, so a
                                // later change to it through either property affects both.
                                DataGridViewCellStyle style = new DataGridViewCellStyle();                                
                                style.BackColor = _BackColorWhite;
                                style.Font = _FontSmall;
                                ((DataGridView)ctrl).ColumnHeadersDefaultCellStyle = style;
                                ((DataGridView)ctrl).RowHeadersDefaultCellStyle = style;
                                break;
                            case "System.Windows.Forms.TextBox":                                                                
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            case "System.Windows.Forms.Button":
                                // Buttons placed directly in a LanraVio.ListViewAutoFiler keep
                                // their own look. All others become flat blue buttons with white
                                // text, and they swap colors on press and release through the two
                                // mouse handlers.
                                if (ctrl.Parent.GetType() != typeof(LanraVio.ListViewAutoFiler))
                                {
                                    // Only text exactly equal to three dots, with no surrounding
                                    // spaces, gets the bold dots font.
                                    if (((Button)ctrl).Text == "...")
                                    {
                                        ctrl.Font = _FontForDots;
                                    }
                                    else
                                    {
                                        ctrl.Font = _FontSmall;
                                    }

                                    ((Button)ctrl).BackColor = _BackColorSteelBlue;
                                    ((Button)ctrl).FlatAppearance.BorderSize = 1;
                                    ((Button)ctrl).FlatStyle = FlatStyle.Flat;
                                    ((Button)ctrl).ForeColor = _ForeColorWhite;
                                    ((Button)ctrl).TextAlign = ContentAlignment.MiddleCenter;
                                    ((Button)ctrl).UseVisualStyleBackColor = false;

                                    ((Button)ctrl).MouseDown += new MouseEventHandler(Button_MouseDown);
                                    ((Button)ctrl).MouseUp += new MouseEventHandler(Button_MouseUp);
                                }
                                break;
                            // Combo boxes get a WhiteSmoke background instead of the white used
                            // for containers.
                            case "System.Windows.Forms.ComboBox":
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                ctrl.BackColor = Color.WhiteSmoke;
                                break;
                            case "System.Windows.Forms.DateTimePicker":
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            // This matches only the exact type name. The ListViewAutoFiler control
                            // itself gets the small font, even though its direct Button children
                            // are skipped above.
                            case "LanraVio.ListViewAutoFiler":
                                ctrl.Font = _FontSmall;
                                ctrl.ForeColor = _ForeColorCustomGray;
                                break;
                            // Unselected tabs get a mid gray text (95 on each channel), and the
                            // selected tab gets black text on white.
                            case "PelviDor.FATabStrip":
                                ((PelviDor.FATabStrip)ctrl).TabBackColorSelected = ARCOSUITheme._BackColorWhite;
                                ((PelviDor.FATabStrip)ctrl).TabForeColor = Color.FromArgb(95, 95, 95);
                                ((PelviDor.FATabStrip)ctrl).TabForeColorSelected = ARCOSUITheme._ForeColorBlack;
                                ((PelviDor.FATabStrip)ctrl).Font = ARCOSUITheme._FontSmall;
                                break;

                            // This case has no body, so FATabStripItem is not themed here. Its
                            // title is handled only by CultureWiseTextSetting.
                            case "PelviDor.FATabStripItem":                                
                                break;                                                                                                                             
                        }
                    }
                }

                // The same static list is returned on every call.
                return _arr;
            }
            catch (Exception)
            {
                throw;
            }
            finally { GC.Collect(); }
        }

        /// <summary>
        /// Walks the top-level items of one menu strip. It subscribes the top-level hover handlers
        /// to each ToolStripMenuItem, then the child hover handlers to all nested
        /// ToolStripMenuItems. An exception is shown in a message box and ends the walk at the
        /// failing item.
        /// </summary>
        public static void AddingEventsToControls(MenuStrip menuStripModules)
        {
            try
            {
                for (int i = 0; i < menuStripModules.Items.Count; i++)
                {
                    if (menuStripModules.Items[i].GetType() == typeof(ToolStripMenuItem))
                    {
                        // Each pass overwrites _ToolStripCurrentMenuItem, so after the loop it
                        // holds the last top-level menu item. The child hover handlers recolor
                        // that item until a hover or click changes it.
                        _ToolStripCurrentMenuItem = (ToolStripMenuItem)menuStripModules.Items[i];                        
                        
                        _ToolStripCurrentMenuItem.MouseEnter += new EventHandler(ToolStripMenuItem_MouseEnter);
                        _ToolStripCurrentMenuItem.MouseLeave += new EventHandler(ToolStripMenuItem_MouseLeave);

                        AddEventsToChildControls(_ToolStripCurrentMenuItem);
                    }                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recursively subscribes the child hover handlers to every ToolStripMenuItem in the
        /// dropdown tree below toolStripMenuItem. Items of other types, and anything below them,
        /// are not visited. An error inside a nested call is shown there, and the outer loop
        /// carries on.
        /// </summary>
        public static void AddEventsToChildControls(ToolStripMenuItem toolStripMenuItem)
        {
            try
            {
                for (int j = 0; j < toolStripMenuItem.DropDownItems.Count; j++)
                {
                    if (toolStripMenuItem.DropDownItems[j].GetType() == typeof(ToolStripMenuItem))
                    {
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[j]).MouseEnter += new EventHandler(ChildToolStripMenuItem_MouseEnter);
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[j]).MouseLeave += new EventHandler(ChildToolStripMenuItem_MouseLeave);
                        if (((ToolStripMenuItem)toolStripMenuItem.DropDownItems[j]).HasDropDownItems)
                        {
                            AddEventsToChildControls((ToolStripMenuItem)toolStripMenuItem.DropDownItems[j]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recursively gives every nested ToolStripMenuItem the 9.75 point font and a white
        /// background, skipping non-menu items and their subtrees. An error at any depth is shown
        /// at that depth and stops only that level's loop.
        /// </summary>
        public static void ChangeDisplayStyle(ToolStripMenuItem toolStripMenuItem)
        {
            try
            {
                for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
                {
                    if (toolStripMenuItem.DropDownItems[i].GetType() == typeof(ToolStripMenuItem))
                    {
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Font = _FontExtraLarge;
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).BackColor = _BackColorWhite;

                        if (((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).HasDropDownItems)
                        {
                            ChangeDisplayStyle((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Translates captions in pControl's subtree. Each caption is trimmed and used as a key
        /// into the cached resource set. When the set holds an entry, the caption is replaced by
        /// it, otherwise it stays. For example, a label reading " Save " is looked up as "Save" and
        /// changes only if that key exists.
        /// </summary>
        public static void CultureWiseTextSetting(Control pControl)
        {
            try
            {
                // Without a resource path nothing is translated. The form's background is not
                // touched either, because this return comes first.
                if (_ResxFile == null) { return; }
                if (resxSet == null)
                {
                    resxSet = new ResXResourceSet(_ResxFile);
                }
                // Same direct-base rule as in ResetFormControlValues: only forms deriving straight
                // from Form are whitened here.
                if (pControl.GetType().BaseType.ToString() == "System.Windows.Forms.Form")
                {
                    pControl.BackColor = Color.White;
                }
                foreach (Control ctrl in pControl.Controls)
                {
                    // Children are translated before their parent goes through the switch below. A
                    // second call uses the already translated text as the key, so it changes text
                    // only when the translation is itself also a key.
                    if (ctrl.Controls.Count > 0) CultureWiseTextSetting(ctrl);
                    switch (ctrl.GetType().ToString())
                    {
                        case "System.Windows.Forms.StatusStrip":
                            for (int k = 0; k < ((StatusStrip)ctrl).Items.Count; k++)
                            {
                                // Each lookup is done twice, once to test and once to assign. Both
                                // use the same trimmed key, so the assigned string is the one that
                                // was tested.
                                if (resxSet.GetString(((StatusStrip)ctrl).Items[k].Text.Trim()) != null)
                                    ((StatusStrip)ctrl).Items[k].Text = resxSet.GetString(((StatusStrip)ctrl).Items[k].Text.Trim());
                            }
                            break;

                        case "System.Windows.Forms.ToolStripStatusLabel":
                            break;

                        case "System.Windows.Forms.MenuStrip":
                            for (int k = 0; k < ((MenuStrip)ctrl).Items.Count; k++)
                            {
                                if (((MenuStrip)ctrl).Items[k].GetType() == typeof(ToolStripMenuItem))
                                {
                                    ToolStripMenuItem Item = (ToolStripMenuItem)((MenuStrip)ctrl).Items[k];
                                    if (resxSet.GetString(Item.Text.Trim()) != null)
                                        Item.Text = resxSet.GetString(Item.Text.Trim());

                                    // Dropdown captions are translated through
                                    // ApplyCurrentLanguageAndCulture. That method reopens the
                                    // resource file instead of using the cached set, and it looks
                                    // up untrimmed text.
                                    ApplyCurrentLanguageAndCulture(Item);
                                }
                            }
                            break;
                        case "System.Windows.Forms.MenuStrip.ControlCollection":
                            break;
                        case "System.Windows.Forms.Panel":
                            break;
                        case "System.Windows.Forms.PictureBox":
                            break;
                        case "System.Windows.Forms.GroupBox":
                            if (resxSet.GetString(((GroupBox)ctrl).Text.Trim()) != null)
                                ((GroupBox)ctrl).Text = resxSet.GetString(((GroupBox)ctrl).Text.Trim());
                            break;
                        case "System.Windows.Forms.SplitContainer":
                            break;
                        case "System.Windows.Forms.TabControl":
                            for (int k = 0; k < ((TabControl)ctrl).TabCount; k++)
                            {
                                if (resxSet.GetString(((TabControl)ctrl).TabPages[k].Text.Trim()) != null)
                                    ((TabControl)ctrl).TabPages[k].Text = resxSet.GetString(((TabControl)ctrl).TabPages[k].Text.Trim());
                            }
                            break;
                        case "System.Windows.Forms.Label":
                            if (resxSet.GetString(((Label)ctrl).Text.Trim()) != null)
                                ((Label)ctrl).Text = resxSet.GetString(((Label)ctrl).Text.Trim());
                            break;
                        case "System.Windows.Forms.CheckBox":
                            if (resxSet.GetString(((CheckBox)ctrl).Text.Trim()) != null)
                                ((CheckBox)ctrl).Text = resxSet.GetString(((CheckBox)ctrl).Text.Trim());
                            break;
                        case "System.Windows.Forms.RadioButton":
                            if (resxSet.GetString(((RadioButton)ctrl).Text.Trim()) != null)
                                ((RadioButton)ctrl).Text = resxSet.GetString(((RadioButton)ctrl).Text.Trim());
                            break;
                        case "System.Windows.Forms.LinkLabel":
                            if (resxSet.GetString(((LinkLabel)ctrl).Text.Trim()) != null)
                                ((LinkLabel)ctrl).Text = resxSet.GetString(((LinkLabel)ctrl).Text.Trim());
                            break;
                        case "System.Windows.Forms.ListView":
                            foreach (ColumnHeader columns in ((ListView)ctrl).Columns)
                            {
                                if (resxSet.GetString(columns.Text.Trim()) != null)
                                    columns.Text = resxSet.GetString(columns.Text.Trim());
                            }
                            break;
                        // Only column header texts are translated; cell contents are left as they
                        // are.
                        case "System.Windows.Forms.DataGridView":
                            for (int k = 0; k < ((DataGridView)ctrl).Columns.Count; k++)
                            {
                                if (resxSet.GetString(((DataGridView)ctrl).Columns[k].HeaderText.Trim()) != null)
                                    ((DataGridView)ctrl).Columns[k].HeaderText = resxSet.GetString(((DataGridView)ctrl).Columns[k].HeaderText.Trim());
                            }
                            break;
                        case "System.Windows.Forms.TextBox":
                            break;
                        case "System.Windows.Forms.Button":
                            if (resxSet.GetString(((Button)ctrl).Text.Trim()) != null)
                                ((Button)ctrl).Text = resxSet.GetString(((Button)ctrl).Text.Trim());
                            break;
                        case "System.Windows.Forms.ComboBox":                                                        
                            break;
                        case "System.Windows.Forms.DateTimePicker":                                                        
                            break;
                        // Translates the item texts of the filter's inner list.
                        case "LanraVio.ListViewAutoFiler":
                            for (int k = 0; k < ((LanraVio.ListViewAutoFiler)ctrl).ListViewForAutoFilterAll.Items.Count; k++)
                            {
                                if (resxSet.GetString(((LanraVio.ListViewAutoFiler)ctrl).ListViewForAutoFilterAll.Items[k].Text.Trim()) != null)
                                    ((LanraVio.ListViewAutoFiler)ctrl).ListViewForAutoFilterAll.Items[k].Text = resxSet.GetString(((LanraVio.ListViewAutoFiler)ctrl).ListViewForAutoFilterAll.Items[k].Text.Trim());
                            }
                            break;                        

                        // For FATabStripItem the caption is read from and written to Title rather
                        // than Text.
                        case "PelviDor.FATabStripItem":
                            if (resxSet.GetString(((PelviDor.FATabStripItem)ctrl).Title.Trim()) != null)
                                ((PelviDor.FATabStripItem)ctrl).Title = resxSet.GetString(((PelviDor.FATabStripItem)ctrl).Title.Trim());
                            break;                       
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { GC.Collect(); }
        }

        /// <summary>
        /// Recursively translates the captions of every nested ToolStripMenuItem. Each call,
        /// including each recursive one, opens a fresh resource set from _ResxFile and disposes it
        /// when that call ends. The local variable hides the static resxSet, so the cached set is
        /// neither used nor changed. Captions are used as keys without trimming, so " Open" and
        /// "Open" are different keys here.
        /// </summary>
        public static void ApplyCurrentLanguageAndCulture(ToolStripMenuItem toolStripMenuItem)
        {
            try
            {
                using (ResXResourceSet resxSet = new ResXResourceSet(_ResxFile))
                {
                    for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
                    {
                        if (toolStripMenuItem.DropDownItems[i].GetType() == typeof(ToolStripMenuItem))
                        {
                            if (resxSet.GetString(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Text) != null)
                                ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Text = resxSet.GetString(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Text);

                            if (((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).HasDropDownItems)
                            {
                                ApplyCurrentLanguageAndCulture((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]);
                            }
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the resource folder from the executing assembly's folder by deleting every
        /// occurrence of the two folder names and appending a fixed relative path. For
        /// C:\App\bin\Release the result is C:\App\ARCOSServerManager\App_GlobalResources. The
        /// Replace calls are plain substring removals, so C:\Tools\binaries would become
        /// C:\Toolsaries.
        /// </summary>
        public static void ResourceDirectoryPath()
        {
            FilePath.ResourceDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace("\\bin", "").Replace("\\Release", "") + "\\ARCOSServerManager\\App_GlobalResources";
            
        }

        /// <summary>
        /// Lets SetLoading pass itself to Form.Invoke with the form as its only argument.
        /// </summary>
        public delegate void SetLabelCallback(Form frm);

        /// <summary>
        /// Shows the please-wait window for frm by starting a new thread on SetLoading, and returns
        /// at once. That thread marshals back to frm's UI thread, so the window and the delay run
        /// there. The earlier thread reference is dropped, not stopped or joined.
        /// </summary>
        public static void ShowFormLoading(Form frm)
        {
            try
            {               
                ParameterizedThreadStart pts = new ParameterizedThreadStart(SetLoading);
                if (_thLoadingNotify != null)
                    _thLoadingNotify = null;

                _thLoadingNotify = new Thread(pts);
                _thLoadingNotify.Start(frm);    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs first on the helper thread. When frm is owned by another thread, it invokes itself
        /// on that thread and blocks until LoadConfigForm finishes there. On that second entry
        /// InvokeRequired is false, and the loading screen is shown directly. If frm has no window
        /// handle yet, InvokeRequired is also false and LoadConfigForm runs on the helper thread.
        /// </summary>
        private static void SetLoading(object frm)
        {
            try
            {
                if (((Form)frm).InvokeRequired)
                {
                    SetLabelCallback s = new SetLabelCallback(SetLoading);
                    try
                    {
                        ((Form)frm).Invoke(s, new object[] { frm });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }                    
                }
                else
                {
                    LoadConfigForm((Form)frm);                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows a please-wait window over frm and keeps the UI thread pumping messages for about
        /// one second. It runs 100 rounds of a 10 millisecond sleep, each followed by DoEvents, so
        /// the wait is at least 1000 ms plus the time spent handling messages.
        /// </summary>
        static void LoadConfigForm(Form frm)  // to show as dummy loading screen after the form load event
        {
            frmPleaseWait objPleaseWait = new frmPleaseWait(false, "Validating SELLERIX PAM Status", frm, false); // to show please wait not cancelable

            try
            {                
                // DoEvents lets the window repaint with the new message before layout is
                // suspended.
                objPleaseWait.SetNewMessage("Please Wait! While Loading Configuration");
                Application.DoEvents();

                // Layout of frm stays suspended for the whole wait. The finally block resumes it
                // on every path, including the early return for a hidden form.
                frm.SuspendLayout();
                // A hidden form skips the delay. The wait window already exists at this point, so
                // the finally block still stops it.
                if (!frm.Visible)
                    return;

                for (int i = 1; i <= 100; i++)
                {
                    objPleaseWait.ReceiveThreadMessage();
                    Thread.Sleep(10);
                    Application.DoEvents();
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally 
            {
                frm.ResumeLayout();
                objPleaseWait.StopPleaseWait();
                GC.Collect();
            }
        }

        /// <summary>
        /// Waits up to 2000 ms for a live thread to finish without aborting it. If the thread is
        /// still running after the wait, the method returns anyway. Null and already finished
        /// threads return at once.
        /// </summary>
        public static void KillThread(Thread thread)
        {
            try
            {
                if (thread != null)
                {
                    if (thread.IsAlive)
                    {
                        thread.Join(2000);
                        thread = null;
                    }
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the cached translation for str, or str unchanged when no set is loaded or the
        /// key is absent. Unlike the control walks, it does not trim the key. For example,
        /// GetString("Help") gives the stored value for Help once CultureWiseTextSetting has loaded
        /// the set, and "Help" before that.
        /// </summary>
        public static String GetString(string str)
        {
            if (resxSet != null)
            {
                if (resxSet.GetString(str) == null)
                    return str;
                else
                    return resxSet.GetString(str);
            }
            else
                return str;
        }

        /// <summary>
        /// Paints a header cell with a vertical gradient from white at the top to pale blue at the
        /// bottom, a gray frame and centered bold 8 point text. The text drawn is the translation
        /// of the trimmed header text from the cached set, and it is drawn only when the set holds
        /// such an entry.
        /// </summary>
        public static void ListView_DrawColumnHeader(Object sender, DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
                ListView l = (ListView)sender;

                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    LinearGradientBrush lBrush = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 255, 255), Color.FromArgb(196, 225, 255), LinearGradientMode.Vertical);                    
                    e.Graphics.FillRectangle(lBrush, e.Bounds);
                    // The frame pen is centered on the bounds, so half of its 2 pixel width falls
                    // inside the cell and half outside.
                    e.Graphics.DrawRectangle(new Pen(Color.FromArgb(178, 178, 178), 2F), e.Bounds);

                    using (Font font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold))
                    {
                        if (resxSet.GetString(e.Header.Text.Trim()) != null)
                            e.Graphics.DrawString(resxSet.GetString(e.Header.Text.Trim()), font, new SolidBrush(Color.FromArgb(44, 35, 35)), e.Bounds, sf);
                    }
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GC.Collect();
            }
        }

        public static void ListView_DrawItem(Object sender, DrawListViewItemEventArgs e)
        {
            try
            {
                // DrawDefault hands item painting back to the control, so only the column headers
                // are custom drawn.
                e.DrawDefault = true;          
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GC.Collect();
            }
        }

        public static void ListView_DrawSubItem(Object sender, DrawListViewSubItemEventArgs e)
        {
            try
            {
                // Same as ListView_DrawItem, applied to each subitem cell.
                e.DrawDefault = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Restores the themed blue button with white text when the mouse button is released,
        /// undoing Button_MouseDown.
        /// </summary>
        public static void Button_MouseUp(Object sender, MouseEventArgs e)
        {
            try
            {
                ((Button)sender).ForeColor = _ForeColorWhite;
                ((Button)sender).BackColor = _BackColorSteelBlue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Inverts the button while it is pressed: white background and black text.
        /// </summary>
        public static void Button_MouseDown(Object sender, MouseEventArgs e)
        {
            try
            {
                ((Button)sender).ForeColor = _ForeColorBlack;
                ((Button)sender).BackColor = _BackColorWhite;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GC.Collect();
            }
        }

#region show menu select navigation
        /// <summary>
        /// Click handler for a top-level item. It marks the item current and sets its text black,
        /// except for the items recorded as refresh and admin-group, which are set white. It does
        /// not reset the other top-level items, and exceptions propagate to the caller.
        /// </summary>
        public static void _ToolStripCurrentMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                _ToolStripCurrentMenuItem = item;

                if (item != _ToolStripMenuItem_RefreshAccessRights && item != _ToolStripMenuItem_SelectAdminGroup)
                    item.ForeColor = Color.Black;
                else
                    item.ForeColor = Color.White;
            }
            catch
            {
                throw;
            }
        }
                
        /// <summary>
        /// On hover, records the item in the slot whose caption matches its trimmed text, resets
        /// every recorded top-level item to white, then marks this one current and black. Matching
        /// is by the displayed caption, so once captions are translated they match no case and only
        /// items recorded earlier are reset. The refresh and admin-group items stay white even when
        /// hovered.
        /// </summary>
        public static void ToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                
                switch (item.Text.Trim())
                {
                    case "File":
                        ARCOSUITheme._ToolStripMenuItem_File = item;
                        break;
                    case "Manage":
                        ARCOSUITheme._ToolStripMenuItem_Manage = item;
                        break;
                    case "Tools":
                        ARCOSUITheme._ToolStripMenuItem_Tools = item;
                        break;
                    case "My Session":
                        ARCOSUITheme._ToolStripMenuItem_MySession = item;
                        break;
                    case "Help":
                        ARCOSUITheme._ToolStripMenuItem_Help = item;
                        break;
                    case "Select LOB/Profile":
                        ARCOSUITheme._ToolStripMenuItem_SelectLOBProfile = item;
                        break;
                    case "Refresh Access Rights":
                        ARCOSUITheme._ToolStripMenuItem_RefreshAccessRights = item;
                        break;
                    case "Select Admin Group":
                        ARCOSUITheme._ToolStripMenuItem_SelectAdminGroup = item;
                        break;
                    case "Menu":
                        ARCOSUITheme._ToolStripMenuItem_Menu = item;
                        break;
                }

                // Runs after the slot assignment, so the item just recorded is reset too before
                // being recolored below.
                if (_ToolStripMenuItem_File != null)
                    _ToolStripMenuItem_File.ForeColor = Color.White;
                if (_ToolStripMenuItem_Manage != null)
                    _ToolStripMenuItem_Manage.ForeColor = Color.White;
                if (_ToolStripMenuItem_Tools != null)
                    _ToolStripMenuItem_Tools.ForeColor = Color.White;
                if (_ToolStripMenuItem_MySession != null)
                    _ToolStripMenuItem_MySession.ForeColor = Color.White;
                if (_ToolStripMenuItem_Help != null)
                    _ToolStripMenuItem_Help.ForeColor = Color.White;
                if (_ToolStripMenuItem_SelectLOBProfile != null)
                    _ToolStripMenuItem_SelectLOBProfile.ForeColor = Color.White;
                if (_ToolStripMenuItem_RefreshAccessRights != null)
                    _ToolStripMenuItem_RefreshAccessRights.ForeColor = Color.White;
                if (_ToolStripMenuItem_SelectAdminGroup != null)
                    _ToolStripMenuItem_SelectAdminGroup.ForeColor = Color.White;
                if (_ToolStripMenuItem_Menu != null)
                    _ToolStripMenuItem_Menu.ForeColor = Color.White;

                _ToolStripCurrentMenuItem = item;

                if (item != _ToolStripMenuItem_RefreshAccessRights && item != _ToolStripMenuItem_SelectAdminGroup)
                    item.ForeColor = Color.Black;
                else
                    item.ForeColor = Color.White;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
                
        /// <summary>
        /// Resets all recorded top-level items to white, then handles the item being left the same
        /// way as a hovered one. It becomes current and its text is set black, or white for the
        /// refresh and admin-group items. The item therefore stays highlighted while the pointer
        /// moves into its dropdown.
        /// </summary>
        public static void ToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                
                if (_ToolStripMenuItem_File != null)
                    _ToolStripMenuItem_File.ForeColor = Color.White;
                if (_ToolStripMenuItem_Manage != null)
                    _ToolStripMenuItem_Manage.ForeColor = Color.White;
                if (_ToolStripMenuItem_Tools != null)
                    _ToolStripMenuItem_Tools.ForeColor = Color.White;
                if (_ToolStripMenuItem_MySession != null)
                    _ToolStripMenuItem_MySession.ForeColor = Color.White;
                if (_ToolStripMenuItem_Help != null)
                    _ToolStripMenuItem_Help.ForeColor = Color.White;
                if (_ToolStripMenuItem_SelectLOBProfile != null)
                    _ToolStripMenuItem_SelectLOBProfile.ForeColor = Color.White;
                if (_ToolStripMenuItem_RefreshAccessRights != null)
                    _ToolStripMenuItem_RefreshAccessRights.ForeColor = Color.White;
                if (_ToolStripMenuItem_SelectAdminGroup != null)
                    _ToolStripMenuItem_SelectAdminGroup.ForeColor = Color.White;
                if (_ToolStripMenuItem_Menu != null)
                    _ToolStripMenuItem_Menu.ForeColor = Color.White;

                _ToolStripCurrentMenuItem = item;

                if (item != _ToolStripMenuItem_RefreshAccessRights && item != _ToolStripMenuItem_SelectAdminGroup)
                    item.ForeColor = Color.Black;
                else
                    item.ForeColor = Color.White;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marks a dropdown item current and gives it a plum background. No handler in this class
        /// resets that background, so it stays plum after the click.
        /// </summary>
        public static void ChildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                
                _ToolStripCurrentMenuItem = item;
                
                item.BackColor = Color.Plum;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// While the pointer is over a dropdown item, the current item is kept black. That item is
        /// normally the top-level parent set by its own MouseEnter or MouseLeave.
        /// </summary>
        public static void ChildToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (_ToolStripCurrentMenuItem != null)
                    _ToolStripCurrentMenuItem.ForeColor = Color.Black;                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        
        
        /// <summary>
        /// Resets all recorded top-level items to white, then recolors the current item with the
        /// same black-or-white rule the top-level handlers use. Moving between dropdown items
        /// therefore does not drop the parent's highlight.
        /// </summary>
        public static void ChildToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (_ToolStripMenuItem_File != null)
                    _ToolStripMenuItem_File.ForeColor = Color.White;
                if (_ToolStripMenuItem_Manage != null)
                    _ToolStripMenuItem_Manage.ForeColor = Color.White;
                if (_ToolStripMenuItem_Tools != null)
                    _ToolStripMenuItem_Tools.ForeColor = Color.White;
                if (_ToolStripMenuItem_MySession != null)
                    _ToolStripMenuItem_MySession.ForeColor = Color.White;
                if (_ToolStripMenuItem_Help != null)
                    _ToolStripMenuItem_Help.ForeColor = Color.White;
                if (_ToolStripMenuItem_SelectLOBProfile != null)
                    _ToolStripMenuItem_SelectLOBProfile.ForeColor = Color.White;
                if (_ToolStripMenuItem_RefreshAccessRights != null)
                    _ToolStripMenuItem_RefreshAccessRights.ForeColor = Color.White;
                if (_ToolStripMenuItem_SelectAdminGroup != null)
                    _ToolStripMenuItem_SelectAdminGroup.ForeColor = Color.White;
                if (_ToolStripMenuItem_Menu != null)
                    _ToolStripMenuItem_Menu.ForeColor = Color.White;                

                if (_ToolStripCurrentMenuItem != null)
                {
                    if (_ToolStripCurrentMenuItem != _ToolStripMenuItem_RefreshAccessRights && _ToolStripCurrentMenuItem != _ToolStripMenuItem_SelectAdminGroup)
                        _ToolStripCurrentMenuItem.ForeColor = Color.Black;
                    else
                        _ToolStripCurrentMenuItem.ForeColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
