/*
 * Restyles and translates a Windows Forms control tree through one shared static class.
 * ResetFormControlValues and CultureWiseTextSetting each walk a control's Controls collection
 * depth-first. Each recurses into any child that has children of its own before handling that
 * child. Each chooses what to do by the exact runtime type name, so subclasses of the listed types
 * are left alone. Styling also subscribes the Button, ListView and menu handlers defined here,
 * while translation replaces texts with values looked up in the .resx file named by _ResxFile. The
 * walks share static state: resxSet is filled lazily by CultureWiseTextSetting and then read by
 * GetString and the column-header painter, and _ToolStripMenuItem records which top-level menu
 * item the hover handlers recolour.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using LanneRel.Properties;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;
using LanraVio;
using PelviDor;

namespace ZenriBex
{
    /// <summary>
    /// Holds no instance state; every member is static, so fonts, colours, the loaded resource set
    /// and the hovered menu item are shared by all controls styled or translated in the process.
    /// </summary>
    public static class ARCOSUITheme
    {
        /// <summary>
        /// Sizes are in points, so _FontSmall at 8 is slightly smaller than the 8.25 size that the
        /// Label case treats as the default.
        /// </summary>
        public static Font _FontSmall = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
        public static Font _FontSmallBold = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
        public static Font _FontLarge = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
        public static Font _FontExtraLarge = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular);
        public static Font _FontExtraLargeBold = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold);

        public static Color _BackColorSteelBlue = Color.SteelBlue;
        public static Color _BackColorWhite = Color.White;
        public static Color _BackColorLightSteelBlue = Color.LightSteelBlue;
     
        public static Color _ForeColorSteelBlue = Color.SteelBlue;
        public static Color _ForeColorWhite = Color.White;
        public static Color _ForeColorBlack = Color.Black;
        /// <summary>
        /// Dark gray (64, 64, 64) used as the text colour for most label and input controls.
        /// </summary>
        public static Color _ForeColorCustomGray = Color.FromArgb(64, 64, 64);

        /// <summary>
        /// Also used as the Button back colour and flat border colour, so both match the blue
        /// background image.
        /// </summary>
        public static Color _BorderColorSteelBlue = Color.SteelBlue;

        /// <summary>
        /// Scratch pen reassigned before each comparison; only its Color is read, to compare
        /// against the system Control and ControlText colours.
        /// </summary>
        private static Pen _pen = SystemPens.Control;
        /// <summary>
        /// Loaded from the project resources when the class is first used; the blue image is a
        /// button's resting look and the white image its pressed look, swapped by Button_MouseDown
        /// and Button_MouseUp.
        /// </summary>
        public static Image _BackgroundImageBlue = Resources.Backcolor_Blue;
        public static Image _BackgroundImageWhite = Resources.Backcolor_White;


        /// <summary>
        /// The top-level menu item the child hover handlers recolour; set by AddingEventsToControls
        /// and overwritten by each top-level MouseEnter or MouseLeave.
        /// </summary>
        public static ToolStripMenuItem _ToolStripMenuItem = null;

        /// <summary>
        /// Path of the .resx file to translate from; while it is null CultureWiseTextSetting does
        /// nothing, and ApplyCurrentLanguageAndCulture opens this path anew on each call.
        /// </summary>
        public static string _ResxFile = null;
        /// <summary>
        /// Created once from _ResxFile by the first CultureWiseTextSetting call that finds it null;
        /// later changes to _ResxFile do not replace it. GetString and ListView_DrawColumnHeader
        /// read it.
        /// </summary>
        public static ResXResourceSet resxSet;
        /// <summary>
        /// ResetFormControlValues returns this same list; nothing in this class adds items to it.
        /// </summary>
        public static ArrayList _arr = new ArrayList();

        /// <summary>
        /// Applies the theme to the descendants of pControl whose type is listed below and returns
        /// _arr. Each call adds fresh event subscriptions, so styling the same controls twice makes
        /// the Button, ListView and menu handlers run twice per event.
        /// </summary>
        public static ArrayList ResetFormControlValues(Control pControl)
        {
            try
            {
                // Only a direct subclass of Form matches: a designer form deriving from Form turns
                // white, but Form itself or a form deriving from another custom form does not.
                if (pControl.GetType().BaseType.ToString() == "System.Windows.Forms.Form")
                {
                    pControl.BackColor = Color.White;
                }

                // Children are visited in Controls order; a child with its own children is
                // recursed into first, so its descendants are styled before the child itself.
                foreach (Control item in pControl.Controls)
                {
                    if (item.Controls.Count > 0)
                    {
                        ResetFormControlValues(item);
                    }

                    // Matching is on the full runtime type name, so a control of a derived type
                    // falls to the default branch and is left untouched.
                    switch (item.GetType().ToString())
                    {
                        // Status strips get a fixed 1233 by 28 size, and every item, whatever its
                        // kind, turns white-on-blue with the 9.75 point font.
                        case "System.Windows.Forms.StatusStrip":
                            item.BackColor = _BackColorSteelBlue;
                            item.Size = new Size(1233, 28);
                            for (int j = 0; j < ((StatusStrip)item).Items.Count; j++)
                            {
                                ((StatusStrip)item).Items[j].BackColor = _BackColorSteelBlue;
                                ((StatusStrip)item).Items[j].Font = _FontExtraLarge;
                                ((StatusStrip)item).Items[j].ForeColor = _ForeColorWhite;
                            }
                            break;
                        // The menu strip's container also turns steel blue, so the area around the
                        // strip, fixed at 1233 by 25, matches it.
                        case "System.Windows.Forms.MenuStrip":
                            ((MenuStrip)item).Parent.BackColor = _BackColorSteelBlue;
                            ((MenuStrip)item).BackColor = _BackColorSteelBlue;
                            ((MenuStrip)item).ForeColor = _ForeColorWhite;
                            ((MenuStrip)item).Size = new Size(1233, 25);
                            ((MenuStrip)item).Padding = new Padding(6, 2, 0, 0);

                            // Subscribes hover recolouring on the top-level items and on every
                            // ToolStripMenuItem nested below them.
                            AddingEventsToControls((MenuStrip)item);

                            for (int i = 0; i < ((MenuStrip)item).Items.Count; i++)
                            {
                                // Exact type checks: only plain ToolStripMenuItem and
                                // ToolStripComboBox items are restyled, and separators or other
                                // item kinds keep their look.
                                if (((MenuStrip)item).Items[i].GetType() == typeof(ToolStripMenuItem))
                                {
                                    ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)((MenuStrip)item).Items[i];

                                    toolStripMenu.BackColor = _BackColorSteelBlue;
                                    toolStripMenu.Font = _FontExtraLarge;
                                    toolStripMenu.ForeColor = _ForeColorWhite;
                                    // Padding is left, top, right, bottom, so the bottom value of
                                    // 20 makes each top-level item taller than its text.
                                    toolStripMenu.Padding = new Padding(4, 0, 4, 20);

                                    // Turns every nested drop-down menu item white while the
                                    // top-level item itself stays blue.
                                    ChangeDisplayStyle(toolStripMenu);

                                }
                                else if (((MenuStrip)item).Items[i].GetType() == typeof(ToolStripComboBox))
                                {
                                    ToolStripComboBox toolStripCombo = (ToolStripComboBox)((MenuStrip)item).Items[i];
                                    toolStripCombo.Font = _FontSmall;
                                    toolStripCombo.ForeColor = _ForeColorCustomGray;
                                    toolStripCombo.Size = new Size(250, 25);
                                }
                            }
                            break;
                        // Panels whose BackColor still equals the system Control colour turn
                        // white; a panel given any other colour keeps it.
                        case "System.Windows.Forms.Panel":
                            _pen = SystemPens.Control;
                            if (item.BackColor == _pen.Color)
                            {
                                item.BackColor = _BackColorWhite;
                            }
                            break;
                        case "System.Windows.Forms.PictureBox":
                            item.BackColor = _BackColorWhite;
                            break;
                        case "System.Windows.Forms.GroupBox":
                            item.BackColor = _BackColorWhite;
                            item.Font = _FontExtraLargeBold;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        case "System.Windows.Forms.SplitContainer":
                            item.BackColor = _BackColorWhite;
                            break;
                        // Each tab page is whitened here; the pages themselves match no case,
                        // because their type name is TabPage.
                        case "System.Windows.Forms.TabControl":
                            item.BackColor = _BackColorWhite;
                            item.Font = _FontLarge;
                            item.ForeColor = _ForeColorCustomGray;

                            foreach (TabPage tabPage in ((TabControl)item).TabPages)
                            {
                                tabPage.BackColor = Color.White;
                            }
                            break;
                        // Labels already customised in size, colour or style keep their size and
                        // colour but move to Microsoft Sans Serif; only default-looking labels
                        // (8.25 point, ControlText colour, no bold, italic or underline) get the 8
                        // point font and gray text.
                        case "System.Windows.Forms.Label":
                            _pen = SystemPens.ControlText;
                            if (((Label)item).Font.Size != 8.25f || ((Label)item).ForeColor != _pen.Color || ((Label)item).Font.Bold || ((Label)item).Font.Italic || ((Label)item).Font.Underline)
                            {
                                // Only one style survives, tested in the order bold, italic,
                                // underline: a 10 point bold italic label becomes 10 point bold.
                                // The continue moves to the next control, which here has the same
                                // effect as break.
                                if (((Label)item).Font.Bold)
                                {
                                    item.Font = new Font("Microsoft Sans Serif", ((Label)item).Font.Size, FontStyle.Bold);
                                    continue;
                                }
                                if (((Label)item).Font.Italic)
                                {
                                    item.Font = new Font("Microsoft Sans Serif", ((Label)item).Font.Size, FontStyle.Italic);
                                    continue;
                                }

                                if (((Label)item).Font.Underline)
                                {
                                    item.Font = new Font("Microsoft Sans Serif", ((Label)item).Font.Size, FontStyle.Underline);
                                    continue;
                                }
                                // Reached when size or colour differ and none of the three styles
                                // is set; the new font is regular, so a strikeout style is
                                // dropped.
                                item.Font = new Font("Microsoft Sans Serif", ((Label)item).Font.Size);
                            }
                            else
                            {
                                item.Font = _FontSmall;
                                item.ForeColor = _ForeColorCustomGray;
                            }
                            break;
                        case "System.Windows.Forms.CheckBox":
                            item.Font = _FontSmall;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        case "System.Windows.Forms.RadioButton":
                            item.Font = _FontLarge;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        case "System.Windows.Forms.LinkLabel":
                            item.Font = _FontSmall;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        // With OwnerDraw set to false the ListView does not raise its Draw events,
                        // so the three painting handlers subscribed here only run if OwnerDraw is
                        // switched on later.
                        case "System.Windows.Forms.ListView":
                            item.Font = _FontSmall;
                            item.ForeColor = _ForeColorCustomGray;
                            ((ListView)item).GridLines = true;
                            ((ListView)item).OwnerDraw = false;
                            ((ListView)item).DrawColumnHeader += ListView_DrawColumnHeader;
                            ((ListView)item).DrawItem += ListView_DrawItem;
                            ((ListView)item).DrawSubItem += ListView_DrawSubItem;
                            break;
                        case "System.Windows.Forms.DataGridView":
                            ((DataGridView)item).Font = _FontSmall;
                            ((DataGridView)item).BackColor = _BackColorWhite;
                            // One style object is shared by the column and row headers, giving
                            // both a white background and the small font.
                            var dataGridViewCellStyle = new DataGridViewCellStyle();
                            dataGridViewCellStyle.BackColor = _BackColorWhite;
                            dataGridViewCellStyle.Font = _FontSmall;
                            ((DataGridView)item).ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
                            ((DataGridView)item).RowHeadersDefaultCellStyle = dataGridViewCellStyle;
                            break;
                        case "System.Windows.Forms.TextBox":
                            item.Font = _FontSmall;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        case "System.Windows.Forms.Button":
                            // Buttons hosted directly inside a ListViewAutoFiler keep their own
                            // look and get no press handlers.
                            if (item.Parent.GetType() == typeof(ListViewAutoFiler))
                            {
                                continue;
                            }
                            // Flat style with a steel blue border around the blue background
                            // image; the press handlers swap the image and text colour while the
                            // mouse is held.
                            item.Font = _FontSmall;
                            ((Button)item).BackgroundImage = _BackgroundImageBlue;
                            ((Button)item).BackColor = _BorderColorSteelBlue;
                            ((Button)item).FlatAppearance.BorderColor = _BorderColorSteelBlue;
                            ((Button)item).FlatStyle = FlatStyle.Flat;
                            ((Button)item).ForeColor = _ForeColorWhite;
                            ((Button)item).TextAlign = ContentAlignment.MiddleCenter;
                            ((Button)item).UseVisualStyleBackColor = false;
                            ((Button)item).MouseDown += new MouseEventHandler(Button_MouseDown);
                            ((Button)item).MouseUp += new MouseEventHandler(Button_MouseUp);
                            break;
                        case "System.Windows.Forms.ComboBox":
                            item.Font = _FontSmall;
                            item.ForeColor = _ForeColorCustomGray;
                            item.BackColor = System.Drawing.Color.WhiteSmoke;
                            break;
                        case "System.Windows.Forms.DateTimePicker":
                            item.Font = _FontLarge;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        case "LanraVio.ListViewAutoFiler":
                            item.Font = _FontSmall;
                            item.ForeColor = _ForeColorCustomGray;
                            break;
                        // Unselected tabs get gray (95, 95, 95) text, and the selected tab gets
                        // black text on white.
                        case "PelviDor.FATabStrip":
                            ((FATabStrip)item).TabBackColorSelected = _BackColorWhite;
                            ((FATabStrip)item).TabForeColor = Color.FromArgb(95, 95, 95);
                            ((FATabStrip)item).TabForeColorSelected = _ForeColorBlack;
                            item.Font = _FontSmall;
                            break;
                        // Any other type, including types derived from those listed above, is
                        // skipped.
                        default:
                            continue;
                    }
                
                }
                return _arr;
            }
            catch (Exception)
            {
                // Rethrows to the caller with the stack trace kept, unlike the other methods here,
                // which report errors in a message box.
                throw;
            }
            finally
            {
                // Runs a full collection after every call, including each recursive call for
                // nested containers.
                GC.Collect();
            }
        }

        /// <summary>
        /// Subscribes hover recolouring on every top-level ToolStripMenuItem of the strip and,
        /// through AddEventsToChildControls, on all nested menu items. After the loop
        /// _ToolStripMenuItem holds the last top-level menu item, so child hover handlers recolour
        /// that item until a top-level item is entered or left.
        /// </summary>
        public static void AddingEventsToControls(MenuStrip menuStripModules)
        {
            try
            {
                for (int i = 0; i < menuStripModules.Items.Count; i++)
                {
                    if (menuStripModules.Items[i].GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                    {
                        _ToolStripMenuItem = (ToolStripMenuItem)menuStripModules.Items[i];
                        _ToolStripMenuItem.MouseEnter += ToolStripMenuItem_MouseEnter;
                        _ToolStripMenuItem.MouseLeave += ToolStripMenuItem_MouseLeave;
                        AddEventsToChildControls(_ToolStripMenuItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure ends the loop, so items after the failing one get no handlers.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks the drop-down tree depth-first; each nested ToolStripMenuItem gets the child
        /// handlers, and only items that have drop-down items of their own are recursed into.
        /// </summary>
        public static void AddEventsToChildControls(ToolStripMenuItem toolStripMenuItem)
        {
            try
            {
                for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
                {
                    if (toolStripMenuItem.DropDownItems[i].GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                    {
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).MouseEnter += new EventHandler(ChildToolStripMenuItem_MouseEnter);
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).MouseLeave += new EventHandler(ChildToolStripMenuItem_MouseLeave);
                        if (((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).HasDropDownItems)
                        {
                            AddEventsToChildControls(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]));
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
        /// Returns the .resx value for str when resxSet is loaded and holds that key, otherwise str
        /// itself. The key is matched as given, without the trimming the tree walks apply, so
        /// GetString("Save ") misses an entry named "Save" and returns "Save ".
        /// </summary>
        public static string GetString(string str)
        {
            if (resxSet != null)
            {
                // The lookup runs twice, once to test for null and once to return the value.
                if (resxSet.GetString(str) == null)
                {
                    return str;
                }
                else
                {
                    return resxSet.GetString(str);
                }
            }

            return str;
        }

        /// <summary>
        /// Sets a white background on every nested ToolStripMenuItem below the given item,
        /// recursing into those that have drop-down items; the item passed in is not changed.
        /// </summary>
        public static void ChangeDisplayStyle(ToolStripMenuItem toolStripMenuItem)
        {
            try
            {
                for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
                {
                    if (toolStripMenuItem.DropDownItems[i].GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                    {
                        ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).BackColor = _BackColorWhite;

                        if (((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).HasDropDownItems)
                        {
                            ChangeDisplayStyle(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]));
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
        /// Replaces the visible texts of pControl's descendants with their .resx translations,
        /// using each text trimmed of surrounding spaces as the key. Texts without an entry are
        /// left as they are.
        /// </summary>
        public static void CultureWiseTextSetting(Control pControl)
        {
            try
            {
                if (_ResxFile == null)
                {
                    // No resource file configured: the tree stays untranslated and no resource set
                    // is created.
                    return;
                }


                if (resxSet == null)
                {
                    // Opened once and kept, so the file named on the first call decides all later
                    // lookups through resxSet.
                    resxSet = new ResXResourceSet(_ResxFile);
                }

                if (pControl.GetType().BaseType.ToString() == "System.Windows.Forms.Form")
                {
                    // Whitens a direct Form subclass here too, so translating without styling
                    // still changes the form colour.
                    pControl.BackColor = Color.White;
                }

                // Same depth-first walk as ResetFormControlValues: a child with its own children
                // is translated in a nested call before its own case runs.
                foreach (Control item in pControl.Controls)
                {
                    if (item.Controls.Count > 0)
                    {
                        CultureWiseTextSetting(item);
                    }
         
                    switch (item.GetType().ToString())
                    {
                        // Each status strip item whose trimmed text is a key receives the stored
                        // value.
                        case "System.Windows.Forms.StatusStrip":                       
                            for (int j = 0; j < ((StatusStrip)item).Items.Count; j++)
                            {
                                if (resxSet.GetString(((StatusStrip)item).Items[j].Text.Trim()) != null)
                                {
                                    ((StatusStrip)item).Items[j].Text = resxSet.GetString(((StatusStrip)item).Items[j].Text.Trim());
                                }
                            }
                            break;
                        case "System.Windows.Forms.MenuStrip":

                            // Top-level keys are trimmed, but ApplyCurrentLanguageAndCulture looks
                            // up nested items by their exact text, so a nested item whose text has
                            // a trailing space is not translated.
                            for (int i = 0; i < ((MenuStrip)item).Items.Count; i++)
                            {
                                if (((MenuStrip)item).Items[i].GetType() == typeof(ToolStripMenuItem))
                                {
                                    ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)((MenuStrip)item).Items[i];

                                    if (resxSet.GetString(toolStripMenu.Text.Trim()) != null)
                                    {
                                        toolStripMenu.Text = resxSet.GetString(toolStripMenu.Text.Trim());
                                    }

                                    ApplyCurrentLanguageAndCulture(toolStripMenu);
                                }
                            }
                            break;
                        case "System.Windows.Forms.GroupBox":
                            if (resxSet.GetString(((GroupBox)item).Text.Trim()) != null)
                            {
                                ((GroupBox)item).Text = resxSet.GetString(((GroupBox)item).Text.Trim());
                            }

                            break;
                        case "System.Windows.Forms.TabControl":

                            // Tab pages are translated through their TabControl; during recursion
                            // the pages reach the switch themselves, where no case matches them.
                            for (int i = 0; i < ((TabControl)item).TabCount; i++)
                            {
                                if (resxSet.GetString(((TabControl)item).TabPages[i].Text.Trim()) != null)
                                {
                                    ((TabControl)item).TabPages[i].Text = resxSet.GetString(((TabControl)item).TabPages[i].Text.Trim());
                                }

                              
                            }
                            break;
                        case "System.Windows.Forms.Label":
                            if (resxSet.GetString(((Label)item).Text.Trim()) != null)
                            {
                                ((Label)item).Text = resxSet.GetString(((Label)item).Text.Trim());
                            }
                            break;
                        case "System.Windows.Forms.CheckBox":
                            if (resxSet.GetString(((CheckBox)item).Text.Trim()) != null)
                            {
                                ((CheckBox)item).Text = resxSet.GetString(((CheckBox)item).Text.Trim());
                            }
                            break;
                        case "System.Windows.Forms.RadioButton":
                            if (resxSet.GetString(((RadioButton)item).Text.Trim()) != null)
                            {
                                ((RadioButton)item).Text = resxSet.GetString(((RadioButton)item).Text.Trim());
                            }
                            break;
                        case "System.Windows.Forms.LinkLabel":
                            if (resxSet.GetString(((LinkLabel)item).Text.Trim()) != null)
                            {
                                ((LinkLabel)item).Text = resxSet.GetString(((LinkLabel)item).Text.Trim());
                            }
                            break;
                        // Only column header texts are translated; item and subitem texts are not.
                        case "System.Windows.Forms.ListView":

                            foreach (ColumnHeader columnHeader in ((ListView)item).Columns)
                            {
                                if (resxSet.GetString(columnHeader.Text.Trim()) != null)
                                {
                                    columnHeader.Text = resxSet.GetString(columnHeader.Text.Trim());
                                }
                            }

                            break;
                        // Only column header texts of the grid are translated; cell values are not
                        // touched.
                        case "System.Windows.Forms.DataGridView":

                            for (int i = 0; i < ((DataGridView)item).Columns.Count; i++)
                            {
                                if (resxSet.GetString(((DataGridView)item).Columns[i].HeaderText.Trim()) != null)
                                {
                                    ((DataGridView)item).Columns[i].HeaderText = resxSet.GetString(((DataGridView)item).Columns[i].HeaderText.Trim());
                                }
                            }
                            break;
                        case "System.Windows.Forms.Button":
                            if (resxSet.GetString(((Button)item).Text.Trim()) != null)
                            {
                                ((Button)item).Text = resxSet.GetString(((Button)item).Text.Trim());
                            }
                            break;
                        // Translates the items of the inner ListViewForAutoFilterAll list; the
                        // control's own child controls were already handled by the recursive call
                        // above.
                        case "LanraVio.ListViewAutoFiler":
                            for (int i = 0; i < ((ListViewAutoFiler)item).ListViewForAutoFilterAll.Items.Count; i++)
                            {
                                if (resxSet.GetString(((ListViewAutoFiler)item).ListViewForAutoFilterAll.Items[i].Text.Trim()) != null)
                                {
                                    ((ListViewAutoFiler)item).ListViewForAutoFilterAll.Items[i].Text = resxSet.GetString(((ListViewAutoFiler)item).ListViewForAutoFilterAll.Items[i].Text.Trim());
                                }
                            }
                            break;
                        // Tab strip items are translated through Title rather than Text.
                        case "PelviDor.FATabStripItem":
                            if (resxSet.GetString(((FATabStripItem)item).Title.Trim()) != null)
                            {
                                ((FATabStripItem)item).Title = resxSet.GetString(((FATabStripItem)item).Title.Trim());
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends this level's loop; a parent level carries on, since its nested
                // call returned normally after showing the message.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Translates every nested ToolStripMenuItem below the given item by its exact, untrimmed
        /// text, recursing into items that have drop-down items. Each call, including each
        /// recursive one, opens its own ResXResourceSet on _ResxFile and disposes it when done.
        /// </summary>
        public static void ApplyCurrentLanguageAndCulture(ToolStripMenuItem toolStripMenuItem)
        {
            try
            {
                // This local resxSet hides the static field of the same name for the rest of the
                // method.
                using (ResXResourceSet resxSet = new ResXResourceSet(_ResxFile))
                {
                    for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
                    {
                        if (toolStripMenuItem.DropDownItems[i].GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                        {
                            if (resxSet.GetString(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Text) != null)
                            {
                                ((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Text = resxSet.GetString(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).Text);
                            }

                            if (((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]).HasDropDownItems)
                            {
                                ApplyCurrentLanguageAndCulture(((ToolStripMenuItem)toolStripMenuItem.DropDownItems[i]));
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, such as a file that cannot be read, are shown here rather than passed
                // to the caller.
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sets FilePath.ResourceDirectoryPath from the running assembly's location; no field of
        /// this class changes.
        /// </summary>
        public static void ResourceDirectoryPath()
        {
            // Removes every "\bin" and "\Release" substring from the executing assembly's folder
            // and then appends the resources subfolder. For example, C:\App\bin\Release becomes
            // C:\App\MIVENIAServerManager\App_GlobalResources.
            FilePath.ResourceDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace("\\bin", "").Replace("\\Release", "") + "\\MIVENIAServerManager\\App_GlobalResources";
        }

        /// <summary>
        /// Paints a column header with a vertical gradient from white to light blue and a 2 pixel
        /// gray border, then draws the translated header text centred in bold 8 point. A header
        /// whose trimmed text has no entry in resxSet gets the background but no text, and a null
        /// resxSet raises an exception that is caught and shown in a message box.
        /// </summary>
        public static void ListView_DrawColumnHeader(Object sender, DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
                ListView pListView = (ListView)sender;

                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;


                    // Vertical mode runs the gradient from the top edge of e.Bounds, in white, to
                    // the bottom edge, in light blue.
                    LinearGradientBrush linearGradientBrush = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 255, 255), Color.FromArgb(196, 225, 255), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(linearGradientBrush, e.Bounds);
                    // A 2 pixel pen is centred on the rectangle's edges, so half of its width
                    // falls outside the header bounds.
                    e.Graphics.DrawRectangle(new Pen(Color.FromArgb(178, 178, 178), 2), e.Bounds);
                    using (Font font = new Font("Microsoft Sans Serif", (float)8, FontStyle.Bold))
                    {
                        if (resxSet.GetString(e.Header.Text.Trim()) != null)
                        {
                            e.Graphics.DrawString(resxSet.GetString(e.Header.Text.Trim()), (Font)font, (Brush)(new SolidBrush(Color.FromArgb(44, 35, 35))), (RectangleF)e.Bounds, sf);

                        }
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
                // Lets the ListView draw rows itself; only headers are painted by hand.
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
                // Subitems, raised in details view, are also drawn by the ListView itself.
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
        /// Restores the resting look after a press: white text on the blue background image.
        /// </summary>
        public static void Button_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                ((Button)sender).ForeColor = _ForeColorWhite;
                ((Button)sender).BackgroundImage = _BackgroundImageBlue;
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
        /// Pressed look: black text on the white background image until Button_MouseUp restores it.
        /// The cast matches the only subscription, made for Button controls in
        /// ResetFormControlValues.
        /// </summary>
        public static void Button_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ((Button)sender).ForeColor = _ForeColorBlack;
                ((Button)sender).BackgroundImage = _BackgroundImageWhite;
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
        /// Records the hovered top-level item in _ToolStripMenuItem and turns its text black; the
        /// child handlers then keep that same item black while the mouse moves through its
        /// drop-down.
        /// </summary>
        public static void ToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                _ToolStripMenuItem = (sender as ToolStripMenuItem);
                _ToolStripMenuItem.ForeColor = Color.Black;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the top-level item's text back to white and still records it, so a later child
        /// MouseEnter recolours this item.
        /// </summary>
        public static void ToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                _ToolStripMenuItem = (sender as ToolStripMenuItem);
                _ToolStripMenuItem.ForeColor = Color.White;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recolours the stored top-level item rather than the child that raised the event; with
        /// nothing stored it does nothing.
        /// </summary>
        public static void ChildToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (_ToolStripMenuItem != null)
                {
                    _ToolStripMenuItem.ForeColor = Color.Black;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restores white text on the stored top-level item when the mouse leaves a nested item; a
        /// null field means no top-level item has been recorded yet.
        /// </summary>
        public static void ChildToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {

                if (_ToolStripMenuItem != null)
                {
                    _ToolStripMenuItem.ForeColor = Color.White;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error.....", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
