using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using VelriRen;
using VelriRen.Private;
using VelriRen.Private.WebATS;
using VelriRen.Private.XMLS.quatadex;

namespace QuataDex
{
    /// <summary>
    /// The module tree of the current resource: its catalogue (toc.xml, or the WebATS catalogue),
    /// groups nested as in the catalogue.
    /// </summary>
    internal class CViewModules : UserControl
    {
        public enum IndexMode_t
        {
            ModuleOrGroup,
            OnlyModule,
            OnlyGroup,
        }

        public delegate void SetStatusTextD(string text, bool enableNext, int infoBits, int ModuleId);
        public delegate void DblClickD();

        public event SetStatusTextD SetStatusText;
        public event DblClickD DblClick;
        public event EventHandler UpdateCopyUI;
        public event PreviewKeyDownEventHandler AxPreviewKeyDown;

        public static Analyzer m_Analyzer = new StandardAnalyzer(LuceneVersion.LUCENE_48);

        /// <summary>The tree, with the search filter: while keys are added, only those items (and
        /// the groups above them) are built.</summary>
        public class CModulesTree : TreeView
        {
            private readonly HashSet<string> m_Filter = new HashSet<string>();

            public bool ExpandAllItemsBeforeBuild { get; set; }

            public bool FILTER_On
            {
                get { return m_Filter.Count > 0; }
            }

            public void FILTER_Clear()
            {
                m_Filter.Clear();
                ExpandAllItemsBeforeBuild = false;
            }

            public void FILTER_Add(string fullKey)
            {
                m_Filter.Add(fullKey);
            }

            internal bool FILTER_Shows(string fullKey)
            {
                if (!FILTER_On) return true;
                foreach (string key in m_Filter)
                    if (key == fullKey || key.StartsWith(fullKey + "|", StringComparison.Ordinal))
                        return true;
                return false;
            }
        }

        /// <summary>What a tree item stands for.</summary>
        private class ItemInfo
        {
            public string FullKey;
            public string Title;
            public TocModuleXml Module;
            public string SelectionInfo;
        }

        private readonly CModulesTree m_Tree = new CModulesTree();
        private readonly HashSet<string> m_MarkedForCopy = new HashSet<string>();
        private readonly Dictionary<string, string> m_ModulesMap = new Dictionary<string, string>();
        private TocXml m_Toc;
        private string m_Name = string.Empty;
        private string m_Path = string.Empty;
        private bool m_ShowGroups = true;

        public CViewModules()
        {
            m_Tree.Dock = DockStyle.Fill;
            m_Tree.HideSelection = false;
            m_Tree.AfterSelect += (s, e) => OnSelectionChanged();
            m_Tree.NodeMouseDoubleClick += (s, e) => { if (SelectedModule != null && DblClick != null) DblClick(); };
            m_Tree.PreviewKeyDown += (s, e) => { if (AxPreviewKeyDown != null && !FindForm().KeyPreview) AxPreviewKeyDown(s, e); }; // a previewing form sees the key itself
            Controls.Add(m_Tree);
            LastSelectionInfo = string.Empty;
        }

        public CModulesTree TreeCtrl
        {
            get { return m_Tree; }
        }

        public IndexMode_t IndexMode { get; set; }

        public bool ShowGroups
        {
            get { return m_ShowGroups; }
            set
            {
                m_ShowGroups = value;
                Build(true);
            }
        }

        public bool ShowModNames { get; set; }

        public bool ShowModIds { get; set; }

        /// <summary>"&lt;module File&gt;/&lt;group Id&gt;" of the selected module; empty when none is.</summary>
        public string LastSelectionInfo { get; private set; }

        /// <summary>The full path of the selected module's file.</summary>
        public string ModuleToRun
        {
            get { return SelectedModule == null ? string.Empty : ModuleFile(SelectedModule); }
        }

        /// <summary>Selection info to title of every module of the resource.</summary>
        public Dictionary<string, string> ModulesMap
        {
            get { return m_ModulesMap; }
        }

        private TocModuleXml SelectedModule
        {
            get { return m_Tree.SelectedNode == null ? null : ((ItemInfo)m_Tree.SelectedNode.Tag).Module; }
        }

        private string ModuleFile(TocModuleXml module)
        {
            return Path.Combine(m_Path, module.File);
        }

        public void Scan(CViewInfoRes viewInfoRes)
        {
            CViewInfoRes.InfoRes_t info = new CViewInfoRes.InfoRes_t();
            viewInfoRes.GetCurrentInfoRes(ref info);
            if (info.path.Length == 0)
                Scan(m_Name, m_Path, true);
            else
                Scan(info.name, info.path, info.path == m_Path);
        }

        /// <summary>Reads the resource's catalogue (the WebATS one in WebATS mode) and builds the tree.</summary>
        public void Scan(string name, string path, bool keepSelection)
        {
            m_Name = name;
            m_Path = path;
            m_Toc = null;
            try
            {
                if (WebAtsTOC.Instance != null)
                    m_Toc = WebAtsTOC.Instance.Toc;
                else
                    using (var reader = File.OpenRead(Path.Combine(path, "toc.xml")))
                        m_Toc = (TocXml)new XmlSerializer(typeof(TocXml)).Deserialize(reader);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            m_ModulesMap.Clear();
            if (m_Toc != null)
                MapModules(m_Toc);
            Build(keepSelection);
        }

        private void MapModules(TocGroupXml group)
        {
            foreach (var module in group.Modules)
                m_ModulesMap[module.File + "/" + group.Id] = module.Name;
            foreach (var sub in group.Groups)
                MapModules(sub);
        }

        private void Build(bool keepSelection)
        {
            string selected = keepSelection && m_Tree.SelectedNode != null ? ((ItemInfo)m_Tree.SelectedNode.Tag).FullKey : null;
            m_Tree.BeginUpdate();
            try
            {
                m_Tree.Nodes.Clear();
                if (m_Toc != null)
                    AddGroupItems(m_Tree.Nodes, m_Toc, string.Empty);
                if (m_Tree.ExpandAllItemsBeforeBuild)
                    m_Tree.ExpandAll();
                TreeNode[] found = selected == null ? new TreeNode[0] : m_Tree.Nodes.Find(selected, true);
                m_Tree.SelectedNode = found.Length > 0 ? found[0] : (m_Tree.Nodes.Count > 0 ? m_Tree.Nodes[0] : null);
            }
            finally
            {
                m_Tree.EndUpdate();
            }
            OnSelectionChanged();
        }

        private void AddGroupItems(TreeNodeCollection nodes, TocGroupXml group, string groupKey)
        {
            foreach (var sub in group.Groups)
            {
                if (!m_ShowGroups)
                {
                    AddGroupItems(nodes, sub, groupKey);
                    continue;
                }
                string key = groupKey + "g" + sub.Id;
                if (!m_Tree.FILTER_Shows(key)) continue;
                var node = AddItem(nodes, key, sub.Name, sub.Name, new ItemInfo());
                AddGroupItems(node.Nodes, sub, key + "|");
            }
            foreach (var module in group.Modules)
            {
                string key = groupKey + "m" + module.File;
                if (!m_Tree.FILTER_Shows(key)) continue;
                string text = module.Name;
                if (ShowModIds) text = string.Format(Properties.Resources.ModuleIdFormat, module.Id, text);
                if (ShowModNames) text += " (" + module.File + ")";
                var node = AddItem(nodes, key, text, module.Name,
                                   new ItemInfo { Module = module, SelectionInfo = module.File + "/" + group.Id });
                if (m_MarkedForCopy.Contains(module.File)) MarkItem(node, true);
            }
        }

        private static TreeNode AddItem(TreeNodeCollection nodes, string key, string text, string title, ItemInfo info)
        {
            info.FullKey = key;
            info.Title = title;
            var node = nodes.Add(key, text);
            node.Tag = info;
            return node;
        }

        private void OnSelectionChanged()
        {
            var node = m_Tree.SelectedNode;
            var info = node == null ? null : (ItemInfo)node.Tag;
            LastSelectionInfo = info == null || info.Module == null ? string.Empty : info.SelectionInfo;
            if (SetStatusText == null) return;
            if (info == null)
                SetStatusText(string.Empty, false, 0, 0);
            else if (info.Module == null)
                SetStatusText(info.Title, false, 0, 0);
            else
                SetStatusText(info.Title, true, (info.Module.Config ? 1 : 0) | (info.Module.Doc ? 2 : 0), info.Module.Id);
        }

        private IEnumerable<TreeNode> AllItems(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in AllItems(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>An index of the items shown, of the kinds IndexMode names: stored f = the
        /// item's full key, analysed c = its text, m = "m" + its lower-cased text.</summary>
        public IndexSearcher BuildIndex()
        {
            var directory = new RAMDirectory();
            int count = 0;
            using (var writer = new IndexWriter(directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, m_Analyzer)))
            {
                foreach (var node in AllItems(m_Tree.Nodes))
                {
                    var info = (ItemInfo)node.Tag;
                    bool isModule = info.Module != null;
                    if ((isModule && IndexMode == IndexMode_t.OnlyGroup) || (!isModule && IndexMode == IndexMode_t.OnlyModule))
                        continue;
                    var doc = new Document();
                    doc.Add(new StringField("f", info.FullKey, Field.Store.YES));
                    doc.Add(new TextField("c", info.Title, Field.Store.NO));
                    doc.Add(new StringField("m", "m" + info.Title.ToLowerInvariant(), Field.Store.NO));
                    writer.AddDocument(doc);
                    count++;
                }
            }
            if (count == 0)
                return null;
            return new IndexSearcher(DirectoryReader.Open(directory));
        }

        private static void MarkItem(TreeNode node, bool marked)
        {
            node.BackColor = marked ? SystemColors.Highlight : Color.Empty;
            node.ForeColor = marked ? SystemColors.HighlightText : Color.Empty;
        }

        public bool AnyModuleSelectedForCopy
        {
            get { return m_MarkedForCopy.Count > 0; }
        }

        /// <summary>Marks the selected module for copy, or takes its mark off.</summary>
        public void SelectForCopy()
        {
            var module = SelectedModule;
            if (module == null) return;
            if (!m_MarkedForCopy.Remove(module.File))
                m_MarkedForCopy.Add(module.File);
            MarkItem(m_Tree.SelectedNode, m_MarkedForCopy.Contains(module.File));
            if (UpdateCopyUI != null) UpdateCopyUI(this, EventArgs.Empty);
        }

        public void SelectAllForCopy(bool select)
        {
            m_MarkedForCopy.Clear();
            foreach (var node in AllItems(m_Tree.Nodes))
            {
                var module = ((ItemInfo)node.Tag).Module;
                if (module == null) continue;
                if (select) m_MarkedForCopy.Add(module.File);
                MarkItem(node, select);
            }
            if (UpdateCopyUI != null) UpdateCopyUI(this, EventArgs.Empty);
        }

        internal FolderBrowserDialog CopyFolderDialog = new FolderBrowserDialog { Description = "Копировать модули в папку" };

        /// <summary>Copies the marked module files, or the selected one when none is marked, into a
        /// folder the user picks.</summary>
        public void DoModuleCopy()
        {
            var files = new List<string>(m_MarkedForCopy);
            if (files.Count == 0 && SelectedModule != null)
                files.Add(SelectedModule.File);
            if (files.Count == 0 || CopyFolderDialog.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                foreach (string file in files)
                    File.Copy(Path.Combine(m_Path, file), Path.Combine(CopyFolderDialog.SelectedPath, Path.GetFileName(file)), true);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                MessageBox.Show(this, e.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Where modules are marked for copy, the user is asked before leaving the view.</summary>
        public bool CanCancelModulesView(IWin32Window owner)
        {
            return !AnyModuleSelectedForCopy ||
                   MessageBox.Show(owner, "Модули помечены к копированию. Снять пометки и выбрать другой ресурс?", string.Empty,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void OnCancelModulesView()
        {
            m_MarkedForCopy.Clear();
            m_Tree.Nodes.Clear();
            m_Toc = null;
        }

        /// <summary>Runs the tree scanner on the resource folder, waits for it and reads the tree again.</summary>
        public void RunExternalTreeScanner(string program)
        {
            try
            {
                using (var process = Process.Start(program, "\"" + m_Path + "\""))
                    process.WaitForExit();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                MessageBox.Show(this, e.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Scan(m_Name, m_Path, true);
        }

        /// <summary>Adds the WebATS resource to the resource list of the local INI.</summary>
        public void SaveWebATSInfoRes(string url)
        {
            BRIDENIAShell_LocalIni.WriteValue("InfoRes", WebAtsTOC.Instance.Name, url);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_Tree.Focus();
        }
    }
}
