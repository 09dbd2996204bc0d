using System;
using System.Windows.Forms;
using VelriRen.Private;

namespace QuataDex
{
    /// <summary>
    /// The list of information resources: the [InfoRes] entries (Name=Path) of the local INI.
    /// </summary>
    internal class CViewInfoRes : UserControl
    {
        public struct InfoRes_t
        {
            public string path;
            public string name;
        }

        public delegate void SetStatusTextD(string text);
        public delegate void OkEnabledChangedD(bool enabled);
        public delegate void DblClickD();

        public event SetStatusTextD SetStatusText;
        public event OkEnabledChangedD OkEnabledChanged;
        public event DblClickD DblClick;
        public event PreviewKeyDownEventHandler AxPreviewKeyDown;

        private readonly ListView m_List = new ListView();

        public CViewInfoRes()
        {
            m_List.Dock = DockStyle.Fill;
            m_List.View = View.Details;
            m_List.FullRowSelect = true;
            m_List.MultiSelect = false;
            m_List.HideSelection = false;
            m_List.Columns.Add("Информационный ресурс", 300);
            m_List.Columns.Add("Путь", 400);
            m_List.SelectedIndexChanged += (s, e) => OnSelectionChanged();
            m_List.DoubleClick += (s, e) => { if (DblClick != null && m_List.SelectedItems.Count > 0) DblClick(); };
            m_List.PreviewKeyDown += (s, e) => { if (AxPreviewKeyDown != null && !FindForm().KeyPreview) AxPreviewKeyDown(s, e); }; // a previewing form sees the key itself
            Controls.Add(m_List);
        }

        internal ListView List
        {
            get { return m_List; }
        }

        /// <summary>Reads the list again from the local INI, keeping the selected resource.</summary>
        public void Scan()
        {
            InfoRes_t current = new InfoRes_t();
            GetCurrentInfoRes(ref current);
            m_List.BeginUpdate();
            try
            {
                m_List.Items.Clear();
                foreach (var entry in BRIDENIAShell_LocalIni.ReadSection("InfoRes"))
                {
                    var item = m_List.Items.Add(entry.Key);
                    item.SubItems.Add(entry.Value);
                    if (entry.Key == current.name)
                        item.Selected = item.Focused = true;
                }
            }
            finally
            {
                m_List.EndUpdate();
            }
            OnSelectionChanged();
        }

        public void GetCurrentInfoRes(ref InfoRes_t info)
        {
            info.name = string.Empty;
            info.path = string.Empty;
            if (m_List.SelectedItems.Count == 0)
                return;
            info.name = m_List.SelectedItems[0].Text;
            info.path = m_List.SelectedItems[0].SubItems[1].Text;
        }

        private void OnSelectionChanged()
        {
            InfoRes_t info = new InfoRes_t();
            GetCurrentInfoRes(ref info);
            if (SetStatusText != null) SetStatusText(info.path);
            if (OkEnabledChanged != null) OkEnabledChanged(info.path.Length > 0);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_List.Focus();
        }
    }
}
