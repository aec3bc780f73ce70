/*
 * Shows a report in four tabs: a browser preview, the generated HTML, an editable page template
 * and an editable batch template. The batch template is built from the resource `batch_template`
 * and `reportData`. The page template is then built from the batch template's text, and
 * `ApplyTemplate` parses the page template into the HTML editor and the browser. Each stage reads
 * the text of the editor before it, so rebuilding them must keep that order. Toolbar buttons
 * print, preview, save, load or reset templates, and a drop-down menu inserts tags into whichever
 * template tab is open.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Windows.Forms.DataVisualization.Charting;

using Microsoft.Win32;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// A ToolStripContainer with the tab control filling its content panel and two toolbars stacked
    /// in its top panel.
    /// </summary>
    internal class WebPanel : ToolStripContainer
    {
        #region Вкладки
        private WebBrowser  webBrowser          = new WebBrowser(); 
        private RichTextBox editPageTemplate    = new RichTextBox();
        private RichTextBox editCode            = new RichTextBox();
        private RichTextBox editBatchTemplate   = new RichTextBox();

        /// <summary>
        /// The tabs are added in the order browser, code, page template, batch template, which
        /// differs from the field order; tab checks compare pages, not indices.
        /// </summary>
        private TabControl  tabControl          = new TabControl();
        private TabPage     pageBrowser         = new TabPage();
        private TabPage     pageTemplate        = new TabPage();
        private TabPage     pageCode            = new TabPage();
        private TabPage     pageBatchTemplate   = new TabPage();

        #endregion

        #region Кнопки меню
        private ToolStripButton buttonPrint             = new ToolStripButton(); // печать
        private ToolStripButton buttonPreview           = new ToolStripButton(); // предпросмотр
        private ToolStripButton btnSaveHTML             = new ToolStripButton(); // сохранить HTML
        private ToolStripButton btnApplyTemplate        = new ToolStripButton(); // обновить

        /// <summary>
        /// Holds print, preview, save-HTML and apply; it stays enabled on every tab.
        /// </summary>
        private ToolStrip       toolsService            = new ToolStrip();
            
        private ToolStripButton buttonOpenTemplate      = new ToolStripButton(); // загрузить шаблон
        private ToolStripButton buttonSaveTemplate      = new ToolStripButton(); // сохранить шаблон
        private ToolStripButton buttonResetChanges      = new ToolStripButton(); // сбросить изменения

        /// <summary>
        /// Its items are rebuilt by LoadTagMenu each time a template tab is opened.
        /// </summary>
        private ToolStripDropDownButton    addMenu              = new ToolStripDropDownButton();            // Мегаменю добавления переменных
        private ToolStripMenuItem   datesMenu           = new ToolStripMenuItem();
        private ToolStripMenuItem   statMenu            = new ToolStripMenuItem();
        private ToolStripMenuItem   chartMenu           = new ToolStripMenuItem();
        /// <summary>
        /// Holds the tag menu and the template file buttons; it is enabled only on the two template
        /// tabs.
        /// </summary>
        private ToolStrip       toolsTemplate           = new ToolStrip();

        #endregion

        #region Вспомогательные
        /// <summary>
        /// Данные для работы с шаблонами
        /// </summary>
        private ReportData reportData;
        #endregion

        /// <summary>
        /// The report data is kept for the panel's lifetime; the parser, the tag menu, HTML saving
        /// and temp-file cleanup all read it.
        /// </summary>
        public WebPanel(ReportData _report)
        {
            reportData = _report;

            this.Dock = DockStyle.Fill;
            
            this.ContentPanel.Controls.Add(tabControl);
            tabControl.Dock = DockStyle.Fill;

            // Вкладка браузера
            pageBrowser.Text = strings_GUI.ReportBrowserPageTitle;
            pageBrowser.Controls.Add(webBrowser);

            // Шаблон страницы
            pageTemplate.Text = strings_GUI.ReportTemplatePageTitle;
            pageTemplate.Controls.Add(editPageTemplate);

            // HTML код отчета
            pageCode.Text = strings_GUI.ReportEditorPageTitle;
            pageCode.Controls.Add(editCode);
            
            // Шаблон партии
            pageBatchTemplate.Text = strings_GUI.ReportBatchTemplate;
            pageBatchTemplate.Controls.Add(editBatchTemplate);

            // Набираем вкладки
            this.tabControl.TabPages.AddRange(new TabPage[] { pageBrowser, pageCode, pageTemplate, pageBatchTemplate});
            // Switching tabs refreshes the browser, rebuilds the tag menu and toggles the template
            // toolbar.
            this.tabControl.SelectedIndexChanged += new EventHandler(WebPanel_SelectedIndexChanged);

            webBrowser.Dock = DockStyle.Fill;

            // Инициализация редакторов
            Action<RichTextBox> setEditorBoxValues = (txtBox) =>
            {
                txtBox.AutoWordSelection = true;
                // Letting Tab reach the box keeps it from moving focus, so Editor_KeyPress can
                // turn it into spaces.
                txtBox.AcceptsTab = true;               // табуляция вводится в текст
                txtBox.WordWrap = false;                // запрещаем перенос по словам
                txtBox.Dock = DockStyle.Fill;           // заполняет вкладку
                txtBox.Font = new Font(FontFamily.GenericMonospace, 10.0f);
                txtBox.ScrollBars = RichTextBoxScrollBars.Both; // в любом случае сделает прокрутку либо по горизонтали, либо по вертикали
                txtBox.KeyPress += Editor_KeyPress;
            };
            setEditorBoxValues(editCode);
            setEditorBoxValues(editPageTemplate);
            setEditorBoxValues(editBatchTemplate);

            #region Панели текста и кнопок

            // Составляем панели инструментов
            // Текста
            buttonPreview.Text = strings_GUI.ButtonReportPreview;
            buttonPreview.Image = Resources.PrintPreviewHS;
            buttonPrint.Text = strings_GUI.ButtonReportPrint;
            buttonPrint.Image = Resources.PrintHS;
            buttonOpenTemplate.Text = strings_GUI.ButtonReportOpen;
            buttonOpenTemplate.Image = Resources.openHS;
            buttonSaveTemplate.Text = strings_GUI.ButtonReportSave;
            buttonSaveTemplate.Image = Resources.saveHS;
            buttonResetChanges.Text = strings_GUI.ButtonReportReset;
            buttonResetChanges.Image = Resources.DeleteHS;
            addMenu.Text = strings_GUI.MenuAddTitle;

            btnSaveHTML.Text = strings_GUI.ButtonSaveHTML;
            btnSaveHTML.Image = Resources.saveHS;
            btnApplyTemplate.Text = strings_GUI.ButtonApplyTemplate;
            btnApplyTemplate.Image = Resources.Redo;

            // Кнопки со значком и текстом
            buttonPrint.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            buttonPreview.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            buttonOpenTemplate.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            buttonSaveTemplate.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            buttonResetChanges.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            btnSaveHTML.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            btnApplyTemplate.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            // Панель отчета
            this.toolsService.Items.AddRange(new ToolStripItem[] {
                        this.buttonPrint, this.buttonPreview, this.btnSaveHTML,
                        new ToolStripSeparator(),
                        this.btnApplyTemplate
                    });

            // The template toolbar at y = 25 sits directly below this one in the top panel.
            this.toolsService.Location = new Point(3, 0); // Положение панели

            // Панель шаблонов
            this.toolsTemplate.Location = new Point(3, 25); // Положение панели

            this.toolsTemplate.Items.AddRange(new ToolStripItem[] {
                        this.addMenu,
                        new ToolStripSeparator(),
                        this.buttonOpenTemplate, this.buttonSaveTemplate,
                        new ToolStripSeparator(),
                        this.buttonResetChanges,
                    });

            this.TopToolStripPanel.Controls.AddRange(new ToolStrip[] { this.toolsService, this.toolsTemplate });

            // Sets the initial enabled state from the tab selected at construction, before any tab
            // change has fired.
            ToolsEnable();

            #endregion


            #region Обработчики кнопок

            // The page setup is written to the registry just before the dialog opens, so preview
            // and print both use it.
            buttonPreview.Click += new EventHandler((b, d) =>
            {
                IEPageCfg();
                webBrowser.ShowPrintPreviewDialog();
            });
            buttonPrint.Click += new EventHandler((b, d) =>
            {
                IEPageCfg();
                webBrowser.ShowPrintDialog();
            });
            buttonOpenTemplate.Click += new EventHandler((b, d) => { LoadTemplate(); });
            buttonSaveTemplate.Click += new EventHandler((b, d) => { SaveTemplate(); });
            // On the batch tab the batch template is regenerated first, so the page template
            // rebuilt next uses the fresh batch text; on other tabs only the page template is
            // rebuilt from the current batch text.
            buttonResetChanges.Click += new EventHandler((b, d) => {
                if (this.tabControl.SelectedTab == this.pageBatchTemplate)
                {
                    ResetBatchTemplate();
                }
                ResetPageTemplate();
            });
            // On the batch tab the page template is rebuilt from the edited batch text first;
            // otherwise batch edits would not reach the output.
            btnApplyTemplate.Click += new EventHandler((b, d) => {
                if (this.tabControl.SelectedTab == this.pageBatchTemplate)
                {
                    ResetPageTemplate();
                }
                ApplyTemplate();
            });
            // Saves the code editor's text, so manual edits made on the code tab are kept and
            // template changes are not.
            btnSaveHTML.Click += new EventHandler((b, d) => { SaveReportHTML(editCode.Text); });

            #endregion

            // Изначально создаем шаблоны
            ResetBatchTemplate();
            // Must follow ResetBatchTemplate, because it reads the batch editor's text.
            ResetPageTemplate();
            // Must come last, because it parses the page template built on the line before.
            ApplyTemplate();
        }

        #region Логика

        private void ApplyTemplate()
        {
            // The code editor holds the parsed result, and the browser always shows it as a string
            // rather than loading a file.
            editCode.Text = ReportParser.Parse(editPageTemplate.Text, reportData);
            webBrowser.DocumentText = editCode.Text;
        }

        // Настройка выводимого документа (убираем даты, номера страниц)
        private void IEPageCfg()
        {
            // OpenSubKey returns null when the key is absent, and then nothing is written; the
            // WebBrowser control prints with this Internet Explorer page setup.
            using (RegistryKey key =
                Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\PageSetup", true))
            {
                if (key != null)
                {
                    // The footer keeps the localized page word and a page-number code; the header
                    // becomes empty.
                    key.SetValue("footer", string.Format("&b{0} &p", strings_GUI.Page));
                    key.SetValue("header", "");
                }
            }
        }

        // Перехват Tab, замена на 4 пробела
        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            RichTextBox tb = sender as RichTextBox;
            if ((e.KeyChar == '\t') && (tb != null))
            {
                e.Handled = true;
                // SelectedText replaces any current selection with the four spaces, and setting
                // Handled stops the tab character itself from being inserted.
                tb.SelectedText = new string(' ', 4);
            }
        }

        private void ResetBatchTemplate()
        {
            // Rebuilds from the built-in resource, so any edits in the batch editor are lost.
            editBatchTemplate.Text = ReportParser.ExpandBatchTemplate(reportData, Resources.batch_template);
        }

        private void ResetPageTemplate()
        {
            // Combines the report data with the batch editor's current text, whatever edits it
            // holds.
            editPageTemplate.Text = ReportParser.LoadTemplate(reportData, editBatchTemplate.Text);
        }

        // Внедрение строк шаблона в редактор
        private void addString_Click(object sender, EventArgs e)
        {
            // The cast assumes only DropDownString items use this handler; LoadTagMenu attaches it
            // only to those.
            string text = (sender as DropDownString).Text2;
            // On any other tab the tag goes to the page template, but the menu can only be used on
            // the two template tabs.
            if (this.tabControl.SelectedTab == this.pageBatchTemplate)
            {
                editBatchTemplate.SelectedText = text;
            }
            else
            {
                editPageTemplate.SelectedText = text;
            }
        }

        // кнопка сохранить шаблон
        private void SaveTemplate()
        {
            string text;
            // Any tab other than the batch tab saves the page template.
            if (this.tabControl.SelectedTab == this.pageBatchTemplate)
            {
                text = editBatchTemplate.Text;
            }
            else
            {
                text = editPageTemplate.Text;
            }
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.FileName = "NewTemplate";
            SaveFileDialog1.Filter = "HTML files|*.html";
            SaveFileDialog1.FilterIndex = 1;
            SaveFileDialog1.RestoreDirectory = true;
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                File.WriteAllText(SaveFileDialog1.FileName, text);
        }

        // кнопка сохранить отчет
        private void SaveReportHTML(string text)
        {
            StringBuilder html = new StringBuilder(text);
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.FileName = "NewReport";
            SaveFileDialog1.Filter = "HTML files|*.html";
            SaveFileDialog1.FilterIndex = 1;
            SaveFileDialog1.RestoreDirectory = true;
            // For example, saving as C:\r\Report.html creates the folder C:\r\Report; a temp file
            // ending in chart1.png is copied there, and its path in the HTML becomes
            // Report/chart1.png.
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var folderPath = Path.GetDirectoryName(SaveFileDialog1.FileName);
                var filename = Path.GetFileNameWithoutExtension(SaveFileDialog1.FileName);
                var reportPath = Path.Combine(folderPath, filename);
                // Creating a folder that already exists does not fail, and File.Copy with
                // overwrite replaces earlier copies.
                Directory.CreateDirectory(reportPath);

                // copy files
                foreach (var tempPath in reportData.TempFiles)
                {
                    var fileName = Path.GetFileName(tempPath);
                    var savePath = Path.Combine(reportPath, fileName);
                    File.Copy(tempPath, savePath, true);
                    string reportPictPath = string.Format("{0}/{1}", filename, fileName);
                    // Replace rewrites every occurrence of the full temp path, so the saved page
                    // points at the copies beside it.
                    html.Replace(tempPath, reportPictPath);
                }
                // save report
                File.WriteAllText(SaveFileDialog1.FileName, html.ToString());
            }
        }

        // кнопка загрузить шаблон
        private void LoadTemplate()
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "HTML files|*.html";
            openDlg.FilterIndex = 1;
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                var filepath = openDlg.FileName;
                if (File.Exists(filepath))
                {
                    var template = File.ReadAllText(filepath);
                    // A batch template loaded from disk is expanded into a new page template at
                    // once; a page template replaces only the page editor.
                    if (this.tabControl.SelectedTab == this.pageBatchTemplate)
                    {
                        editBatchTemplate.Text = template;
                        ResetPageTemplate();
                    }
                    else
                    {
                        editPageTemplate.Text = template;
                    }                    
                    // The loaded template is applied at once, so the code tab and the browser show
                    // its result.
                    ApplyTemplate();
                }
            }
        }

        // Смена вкладки
        private void WebPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedTab == this.pageBrowser)
            {
                // Reloading from the code editor makes manual HTML edits show up in the preview.
                webBrowser.DocumentText = editCode.Text;
            }
            // Создание меню при переходе в режим редактирования шаблона
            else if (this.tabControl.SelectedTab == this.pageTemplate ||
                     this.tabControl.SelectedTab == this.pageBatchTemplate)
            {
                // The menu is rebuilt on each visit, so it follows the current report data and the
                // tab's tag set.
                LoadTagMenu();
            }
            ToolsEnable();
        }

        private void ToolsEnable()
        {
            this.toolsService.Enabled = true;

            this.toolsTemplate.Enabled = this.tabControl.SelectedTab == this.pageTemplate ||
                     this.tabControl.SelectedTab == this.pageBatchTemplate;
        }

        /// <summary>
        /// Затирает временные файлы, созданные в процессе работы с отчетом
        /// </summary>
        public void WebPanel_ClearTempFiles()
        {
            // File.Delete does nothing for a missing file; an IOException skips to the next path,
            // while other exceptions are not caught.
            if (reportData.TempFiles != null)
                foreach (var tempPath in reportData.TempFiles)
                {
                    try
                    {
                        File.Delete(tempPath);
                        // Also deletes the file with the same name and a .tmp extension next to
                        // each temp file.
                        File.Delete(Path.ChangeExtension(tempPath, "tmp"));
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                }            
        }

        // Техническая часть
        /// <summary>
        /// Составление выпадающего меню добавления тэгов
        /// </summary>
        private void LoadTagMenu()
        {
            // Clearing first keeps tags from piling up over repeated tab switches.
            addMenu.DropDownItems.Clear();

            // Общие тэги шаблона страницы
            if (this.tabControl.SelectedTab == this.pageTemplate)
            {
                // Only the page template tab gets these general tags; it then also falls into the
                // else branch below and gets the per-group tags.
                addMenu.DropDownItems.AddRange(
                    new ToolStripMenuItem[] {
                        new DropDownString(strings_GUI.TemplateGauge, "{gauge}", addString_Click),
                        new DropDownString(strings_GUI.TemplateBatchNum, "{batch_quantity}", addString_Click),
                        new DropDownString(strings_GUI.TemplateComment,"{comment}",addString_Click)
                    });
            }
            // Шаблон партии: тэги одной группы
            if (this.tabControl.SelectedTab == this.pageBatchTemplate)
            {
                // Тэги берутся из первой группы
                foreach (var groupData in reportData.GroupData)
                {
                    // Each entry's key is the text inserted into the template, and the second
                    // element of its value is the menu label.
                    foreach (var tagPair in groupData.TagsAndValues)
                    {
                        addMenu.DropDownItems.Add(
                            new DropDownString(tagPair.Value[1], tagPair.Key, addString_Click));
                    }
                    // Проход по списку тагов завершен, можно выходить
                    break;
                }
            }
            else
            {
                // Для партий отдельные группы
                foreach (var groupData in reportData.GroupData)
                {
                    // With one group the tags go straight into addMenu; with several, each group
                    // gets its own submenu.
                    ToolStripDropDownItem menu;

                    // группы одни?
                    if (reportData.GroupData.Count > 1)
                    {
                        // создаем разделитель по группам
                        menu = new ToolStripMenuItem();
                        menu.Text = string.Format("{0} {1}", strings_GUI.MenuAddGroupTitle, groupData.Index.ToString());
                        addMenu.DropDownItems.Add(menu);
                    }
                    else
                    {
                        menu = addMenu;
                    }

                    foreach (var tagPair in groupData.TagsAndValues)
                    {
                        // With several groups the key passes through GetIndexedTag with the
                        // group's index, so each group's tag can be told apart; with one group it
                        // is used as is.
                        string tag = reportData.GroupData.Count > 1 ?
                            ReportParser.GetIndexedTag(tagPair.Key, groupData.Index) :
                            tagPair.Key;
                       
                        menu.DropDownItems.Add(
                            new DropDownString(tagPair.Value[1], tag, addString_Click));
                    }
                }                
            }
        }
        #endregion
    } // Webpanel
}
