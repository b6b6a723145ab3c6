using System;
using System.Windows.Forms;

namespace SoldeRo
{
    class DeleteToolStripButton : ToolStripButton
    {
        private BindingSource _binding;

        public DeleteToolStripButton()
        {
            _binding = null;
        }

        public BindingSource Binding
        {
            get { return (_binding); }
            set { _binding = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            // The click only goes through when there is a current row and it has a CommandString;
            // Binding must be set first.
            if (_binding.Current != null && ((CommandData)_binding.Current).CommandString != null)
                base.OnClick(e);
        }
    }
}
