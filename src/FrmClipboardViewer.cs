using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Clilpboard.Viewer;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Clipboard.Viewer
{
    [Module("ClipboardViewer.Modules.ClipboardViewer")]
	public class FrmClipboardViewer : BaseForm
	{
		#region fields
		private static readonly ILogger logger;
		private bool ignoreNextClipboardChange;
		private IntPtr nextClipboardViewer;
		#endregion

		#region constructors
		static FrmClipboardViewer()
		{
			logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
		}

		public FrmClipboardViewer()
		{
			this.InitializeComponent();
			this.InitializeForm();
			this.RegisterEvents();
		}
		#endregion

		#region events
		private void RegisterEvents()
		{
			this.Load += new EventHandler(this.OnFormLoad);
			this.btnCopy.ItemClick += new ItemClickEventHandler(this.OnCopyItemClick);
			this.btnClear.ItemClick += new ItemClickEventHandler(this.OnClearItemClick);
			this.btnKeepOnTop.DownChanged += new ItemClickEventHandler(this.OnKeepOnTopDownChanged);
			this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnPopupMenuBeforePopup);
			this.richEdit.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
			LanguageService.LanguageChanged += new LanguageChangedDlg(this.OnLanguageChanged);
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			this.ignoreNextClipboardChange = false;
			this.RegisterClipboardViewer();
		}

		private void OnCopyItemClick(object sender, ItemClickEventArgs e)
		{
			this.CopySelection();
		}

		private void OnClearItemClick(object sender, ItemClickEventArgs e)
		{
			this.richEdit.ResetText();
		}

		private void OnKeepOnTopDownChanged(object sender, ItemClickEventArgs e)
		{
			this.TopMost = this.btnKeepOnTop.Down;
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			this.UpdateCopyEnabled();
		}

		private void OnPopupMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.UpdateCopyEnabled();
		}

		private void UpdateCopyEnabled()
		{
			// The null-conditional makes the comparison false, which disables Copy, when there is
			// no document.
			this.btnCopy.Enabled = (this.richEdit.Document?.Selection.Length > 0);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Matches Ctrl+C with whatever other modifiers are held right now, so Ctrl+Shift+C
			// also copies the selection.
			if (keyData == (Keys.C | Keys.Control | ModifierKeys))
			{
				this.CopySelection();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region helpers
		private void InitializeForm()
		{
			base.SuspendLayout();
			this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Clipboard]);
			this.barManager.Images = ControlIconList.ImageList;
			this.btnCopy.ImageIndex = ControlIconList.Copy;
			this.btnClear.ImageIndex = ControlIconList.Clear;
			this.btnKeepOnTop.ImageIndex = ControlIconList.PinnedItem;
			this.ApplyLanguage();
			// Matches the designer's initial Down state of btnKeepOnTop, so the button and the
			// window agree at start.
			this.TopMost = true;
			base.ResumeLayout();
			this.PerformLayout();
		}

		private void CopySelection()
		{
			// Copying a selection from the viewer changes the clipboard, and the next WM_DRAWCLIPBOARD
			// would reload the document; the flag makes ReadClipboard skip that one notification.
			// With nothing selected no copy is made and the flag stays unset, as no notification
			// would clear it.
			if (this.richEdit.Document?.Selection.Length > 0)
			{
				this.ignoreNextClipboardChange = true;
				this.richEdit.Copy();
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch ((Msgs)m.Msg)
			{
			// Each viewer in the clipboard chain must pass the notice to the next window, or
			// viewers registered earlier stop getting updates.
			case Msgs.WM_DRAWCLIPBOARD:
				this.ReadClipboard();
				User32.SendMessage(this.nextClipboardViewer, m.Msg, m.WParam, m.LParam);
				return;
			case Msgs.WM_CHANGECBCHAIN:
				// The window leaving the chain is our direct successor, so we link past it and do
				// not forward the message.
				if (m.WParam == this.nextClipboardViewer)
				{
					this.nextClipboardViewer = m.LParam;
					return;
				}
				User32.SendMessage(this.nextClipboardViewer, m.Msg, m.WParam, m.LParam);
				return;
			default:
				base.WndProc(ref m);
				return;
			}
		}

		private void ReadClipboard()
		{
			// Only one notification is skipped; the flag is cleared here so later clipboard
			// changes load normally.
			if (this.ignoreNextClipboardChange)
			{
				this.ignoreNextClipboardChange = false;
				return;
			}
			IDataObject dataObject;
			try
			{
				dataObject = System.Windows.Forms.Clipboard.GetDataObject();
			}
			catch (ExternalException ex)
			{
				logger.LogError(ex, "ClipboardEmpty");
				return;
			}
			catch (Exception ex)
			{
				logger.LogError(ex, "Can't get data from clipboard: {ex}");
				PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString("ErrorCrXrVViB6L6VZ"));
				return;
			}
			// RTF wins over plain text so formatting is kept; when neither format is present the
			// shown content stays unchanged.
			if (dataObject != null)
			{
				if (dataObject.GetDataPresent(DataFormats.Rtf))
				{
					this.richEdit.RtfText = (string)dataObject.GetData(DataFormats.Rtf);
					return;
				}
				if (dataObject.GetDataPresent(DataFormats.Text))
				{
					this.richEdit.Text = (string)dataObject.GetData(DataFormats.Text);
				}
			}
		}

		private void RegisterClipboardViewer()
		{
			// SetClipboardViewer needs the window handle, so this runs on Load rather than in the
			// constructor; the returned handle is the next viewer in the chain.
			this.nextClipboardViewer = User32.SetClipboardViewer(base.Handle);
		}

		private void UnregisterClipboardViewer()
		{
			// Removes this window from the chain and links its successor in its place; it runs
			// during Dispose.
			User32.ChangeClipboardChain(base.Handle, this.nextClipboardViewer);
		}

		private void OnLanguageChanged(object sender, string e)
		{
			// LanguageChanged can be raised from another thread, so the captions are updated
			// through BeginInvoke.
			if (this.InvokeRequired)
			{
				base.BeginInvoke(new Action(this.ApplyLanguage));
				return;
			}
			this.ApplyLanguage();
		}

		private void ApplyLanguage()
		{
			this.Text = LanguageService.GetString("ClipboardViewer");
			this.btnCopy.Caption = LanguageService.GetString("EditCopy");
			this.btnClear.Caption = LanguageService.GetString("Clear");
			this.btnKeepOnTop.Caption = LanguageService.GetString("KeepOnTop");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribes from the static event so the service holds no reference to the
				// disposed form.
				LanguageService.LanguageChanged -= new LanguageChangedDlg(this.OnLanguageChanged);
				this.UnregisterClipboardViewer();
				this.components?.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region designer
		private IContainer components;
		private BarManager barManager;
		private Bar toolsBar;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem btnCopy;
		private BarButtonItem btnClear;
		private BarButtonItem btnKeepOnTop;
		private RichEditControl richEdit;
		private PopupMenu popupMenu;

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            barManager = new BarManager(components);
            toolsBar = new Bar();
            btnCopy = new BarButtonItem();
            btnClear = new BarButtonItem();
            btnKeepOnTop = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            richEdit = new RichEditControl();
            popupMenu = new PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
            SuspendLayout();
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new Bar[] { toolsBar });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { btnCopy, btnClear, btnKeepOnTop });
            barManager.MaxItemId = 3;
            // 
            // toolsBar
            // 
            toolsBar.BarName = "Tools";
            toolsBar.DockCol = 0;
            toolsBar.DockRow = 0;
            toolsBar.DockStyle = BarDockStyle.Top;
            toolsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnCopy, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnClear, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, btnKeepOnTop, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
            toolsBar.OptionsBar.UseWholeRow = true;
            toolsBar.Text = "Tools";
            // 
            // btnCopy
            // 
            btnCopy.Caption = "Copy";
            btnCopy.Id = 0;
            btnCopy.Name = "EditCopy";
            // 
            // btnClear
            // 
            btnClear.Caption = "Clear";
            btnClear.Id = 1;
            btnClear.Name = "Clear";
            // 
            // btnKeepOnTop
            // 
            btnKeepOnTop.ButtonStyle = BarButtonStyle.Check;
            btnKeepOnTop.Caption = "Keep on top";
            btnKeepOnTop.Down = true;
            btnKeepOnTop.Id = 2;
            btnKeepOnTop.Name = "KeepOnTop";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(432, 29);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 299);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(432, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 270);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(432, 29);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 270);
            // 
            // richEdit
            // 
            richEdit.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            richEdit.Dock = DockStyle.Fill;
            richEdit.Location = new System.Drawing.Point(0, 29);
            richEdit.MenuManager = barManager;
            richEdit.Name = "richEdit";
            richEdit.Options.DocumentCapabilities.Bookmarks = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            richEdit.Options.DocumentCapabilities.HeadersFooters = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            richEdit.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            richEdit.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            barManager.SetPopupContextMenu(richEdit, popupMenu);
            richEdit.Size = new System.Drawing.Size(432, 270);
            richEdit.TabIndex = 4;
            // 
            // popupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(btnCopy) });
            popupMenu.Manager = barManager;
            popupMenu.Name = "wRTUt02BQ";
            // 
            // FrmClipboardViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(432, 299);
            Controls.Add(richEdit);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "frmClipboardViewer";
            Text = "Clipboard Viewer";
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
