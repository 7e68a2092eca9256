/*
 * The main window holds a template picker, an address box, a start button and a list of saved
 * files. A click runs one gather through GatherManager on a background thread and hands the result
 * back to the UI thread. Closing the window clears EnableRun, so a running gather stops at its
 * next photo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Obremex.Download.Core;
using Obremex.Download.Engine;

namespace Obremex.Download.UI
{
    public class MainForm : Form
    {
        readonly List<Template> templates = Template.GetUsableTemplate(true);
        readonly ComboBox cbTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly Label lblInput = new Label { TextAlign = System.Drawing.ContentAlignment.MiddleRight };
        readonly TextBox txtUrl = new TextBox();
        readonly Button btnStart = new Button();
        readonly ListBox lstPhotos = new ListBox();
        readonly ToolTip tip = new ToolTip();

        public MainForm()
        {
            Text = "相册下载器";
            Width = 720;
            Height = 460;
            cbTemplate.SetBounds(100, 10, 300, 24);
            lblInput.SetBounds(0, 42, 96, 24);
            txtUrl.SetBounds(100, 42, 480, 24);
            btnStart.SetBounds(590, 40, 100, 28);
            lstPhotos.SetBounds(10, 76, 680, 330);
            Controls.AddRange(new Control[] { cbTemplate, lblInput, txtUrl, btnStart, lstPhotos });

            // Items are added in the templates list's order, so SelectedIndex indexes that list
            // directly.
            foreach (Template template in templates)
                cbTemplate.Items.Add(template.Name);
            cbTemplate.SelectedIndexChanged += (s, e) =>
            {
                Template template = templates[cbTemplate.SelectedIndex];
                lblInput.Text = template.UserInputText;
                tip.SetToolTip(txtUrl, template.UserInputTip);
                btnStart.Text = template.ButtonShowName;
            };
            // Set after the handler is attached, so the handler fires and fills the label, tip and
            // button for the first template.
            cbTemplate.SelectedIndex = 0;

            btnStart.Click += (s, e) => start(templates[cbTemplate.SelectedIndex], txtUrl.Text.Trim());
            FormClosing += (s, e) => GatherManager.Instance.EnableRun = false;
        }

        /// <summary>
        /// Gathers url with the template on a background thread into the Download folder beside the
        /// program, and lists the saved photos when it ends.
        /// </summary>
        void start(Template template, string url)
        {
            // A new site per run, so cookies and selected sets don't carry over from the last
            // gather.
            Site site = template.CreateSiteInstance();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download");
            // Stays disabled until the gather ends, so only one gather uses the shared
            // GatherManager at a time.
            btnStart.Enabled = false;
            lstPhotos.Items.Clear();
            new Thread(() =>
            {
                List<string> saved = new List<string>();
                bool accepted = GatherManager.Instance.Gather(site, url, folder, saved);
                // Controls may only be touched on the UI thread, so results are posted back with
                // BeginInvoke; saved is read only after Gather has returned.
                BeginInvoke((Action)(() =>
                {
                    btnStart.Enabled = true;
                    foreach (string file in saved)
                        lstPhotos.Items.Add(file);
                    if (!accepted)
                        MessageBox.Show(this, "地址无效。" + template.UserInputTip, Text);
                }));
            }) { IsBackground = true }.Start();
        }
    }
}
