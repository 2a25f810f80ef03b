using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Client.Clipboard.Viewer;
using PELDEBEX.Client.Language;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClipboardViewer.Tests
{
	public class FrmClipboardViewerTests
	{
		private static FrmClipboardViewer Open()
		{
			FrmClipboardViewer form = new FrmClipboardViewer();
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Runs the message loop until done holds or the time runs out, then checks once more so
		/// that a late success still counts.
		/// </summary>
		private static bool Pump(Func<bool> done, int milliseconds = 5000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
			}
			return done();
		}

		private static RichTextBox View(Form form)
		{
			return form.Controls.OfType<RichTextBox>().Single();
		}

		/// <summary>
		/// Searches toolbars docked one level below the form; Single throws if two items share a
		/// caption.
		/// </summary>
		private static ToolStripItem Button(Form form, string caption)
		{
			return form.Controls.Cast<Control>().SelectMany(dock => dock.Controls.OfType<ToolStrip>())
				.SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Text == caption);
		}

		private static bool Shows(Form form, string text)
		{
			return Pump(() => View(form).Text == text);
		}

		[Fact]
		public void StartShowsCaptionsAndStaysOnTop()
		{
			using (FrmClipboardViewer form = Open())
			{
				Assert.Equal("Clipboard Viewer", form.Text);
				ToolStrip toolbar = Button(form, "Copy").Owner;
				// Separators have empty text, so the empty entries mark the gaps between button
				// groups.
				Assert.Equal(new[] { "Copy", "", "Clear", "", "Keep on top" }, toolbar.Items.Cast<ToolStripItem>().Select(item => item.Text));
				Assert.True(((ToolStripButton)Button(form, "Keep on top")).Checked);
				Assert.True(form.TopMost);
			}
		}

		[Fact]
		public void ViewShowsRtfElsePlainTextAndKeepsItsContentForOtherData()
		{
			Clipboard.SetText("at start");
			using (FrmClipboardViewer form = Open())
			{
				Assert.True(Shows(form, "at start"));
				DataObject data = new DataObject(DataFormats.Rtf, @"{\rtf1\ansi {\b rich}\par}");
				data.SetData(DataFormats.Text, "plain");
				Clipboard.SetDataObject(data, true);
				// The \par in the RTF ends the paragraph, which gives the trailing newline.
				Assert.True(Shows(form, "rich\n"));
				View(form).Select(0, 1);
				Assert.True(View(form).SelectionFont.Bold);
				Clipboard.SetText("plain only");
				Assert.True(Shows(form, "plain only"));
				Clipboard.SetImage(new Bitmap(4, 4));
				// Pumping for a fixed time lets the viewer react before the check that the view
				// did not change.
				Pump(() => false, 1500);
				Assert.Equal("plain only", View(form).Text);
			}
		}

		[Fact]
		public void CopyFollowsSelectionAndDoesNotReloadFromOwnCopy()
		{
			Clipboard.SetText("one two");
			using (FrmClipboardViewer form = Open())
			{
				Assert.True(Shows(form, "one two"));
				ToolStripItem copy = Button(form, "Copy");
				View(form).SelectAll();
				Assert.True(copy.Enabled);
				View(form).Select(0, 0);
				Assert.False(copy.Enabled);
				// Mono raises SelectionChanged before Select sets the length, so only the menu's check sees it.
				View(form).Select(0, 3);
				ContextMenuStrip menu = View(form).ContextMenuStrip;
				menu.Show(form, Point.Empty);
				Assert.True(menu.Items[0].Enabled);
				menu.Items[0].PerformClick();
				menu.Close();
				Assert.Equal("one", Clipboard.GetText());
				// The viewer must not reload from its own copy, so the view still holds the full
				// text.
				Pump(() => false, 1500);
				Assert.Equal("one two", View(form).Text);
				Clipboard.SetText("elsewhere");
				Assert.True(Shows(form, "elsewhere"));
			}
		}

		[Fact]
		public void UnreadableClipboardLeavesTheView()
		{
			Clipboard.SetText("readable");
			using (FrmClipboardViewer form = Open())
			{
				Assert.True(Shows(form, "readable"));
				// GetObjectData throws, so placing or reading this format on the clipboard fails.
				Clipboard.SetDataObject(new DataObject("unreadable", new Unreadable()), true);
				Pump(() => false, 1500);
				Assert.Equal("readable", View(form).Text);
			}
		}

		[Serializable]
		private class Unreadable : ISerializable
		{
			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				throw new ExternalException("unreadable");
			}
		}

		[Fact]
		public void CtrlCCopiesAndOtherKeysPassOn()
		{
			Clipboard.SetText("key text");
			using (FrmClipboardViewer form = Open())
			{
				Assert.True(Shows(form, "key text"));
				View(form).Select(0, 3);
				Assert.True(PressKey(form, Keys.Control | Keys.C));
				Assert.Equal("key", Clipboard.GetText());
				Assert.False(PressKey(form, Keys.Shift | Keys.Right));
			}
		}

		private static bool PressKey(Form form, Keys keys)
		{
			// ProcessCmdKey is protected, so reflection drives the key handling without real
			// keyboard input.
			object[] arguments = { new Message(), keys };
			MethodInfo processCmdKey = typeof(FrmClipboardViewer).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
			return (bool)processCmdKey.Invoke(form, arguments);
		}

		[Fact]
		public void ClearEmptiesTheViewAndKeepOnTopToggles()
		{
			Clipboard.SetText("to clear");
			using (FrmClipboardViewer form = Open())
			{
				Assert.True(Shows(form, "to clear"));
				Button(form, "Clear").PerformClick();
				Assert.Equal("", View(form).Text);
				Button(form, "Keep on top").PerformClick();
				Assert.False(form.TopMost);
				Button(form, "Keep on top").PerformClick();
				Assert.True(form.TopMost);
			}
		}

		[Fact]
		public void LanguageChangeFromAnotherThreadRenamesWindowAndButtons()
		{
			using (FrmClipboardViewer form = Open())
			{
				try
				{
					// Setting the language on another thread checks that the form marshals the
					// change back to its own thread.
					Thread thread = new Thread(() => LanguageService.SetLanguage("de"));
					thread.Start();
					thread.Join();
					Assert.True(Pump(() => form.Text == "Zwischenablage"));
					Assert.Equal("Kopieren", Button(form, "Kopieren").Text);
				}
				finally
				{
					// Restores English so that later tests find the English captions.
					LanguageService.SetLanguage("en");
				}
			}
		}

		[Fact]
		public void ViewerChainPassesNoticesOnAndLinksPastALeavingSuccessor()
		{
			using (FrmClipboardViewer first = Open())
			{
				// middle is disposed by hand partway through, so it leaves the chain while the
				// others stay.
				FrmClipboardViewer middle = Open();
				using (FrmClipboardViewer last = Open())
				{
					Clipboard.SetText("to all");
					Assert.True(Shows(first, "to all") && Shows(middle, "to all") && Shows(last, "to all"));
					middle.Dispose();
					Clipboard.SetText("after leaving");
					// Each new viewer joins at the head of the chain, so last must relink past
					// middle for first to still be notified.
					Assert.True(Shows(last, "after leaving") && Shows(first, "after leaving"));
				}
			}
		}
	}
}
