/*
 * Base form that centers itself on screen and resolves its presenter on first access through
 * IoC.ResolvePresenter, passing itself, then reuses that instance.
 */
using System.Windows.Forms;
using Mivolin.Common.Utility;

namespace Mivolin.Integ.UI
{
    [CoverageEx]
    public class PresentedForm<TPresenter> : Form where TPresenter : class
    {
        private TPresenter _presenter;

        public PresentedForm()
        {
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected TPresenter Presenter
        {
            get
            {
                if (_presenter == null)
                    _presenter = IoC.ResolvePresenter<TPresenter>(this);
                return _presenter;
            }
        }
    }
}
