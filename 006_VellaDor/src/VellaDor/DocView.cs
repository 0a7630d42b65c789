/*
 * Wraps one SolidWorks model view for a document event handler and hooks its destroy and repaint
 * events; both handlers do nothing and return 0.
 */
namespace VellaDor
{
	public class DocView
	{
		// Fields
		private SldWorks.ISldWorks iSwApp;
		private SwAddin userAddin;
		private SldWorks.ModelView view;
        private DocumentEventHandler mod_doc;

		public DocView(SwAddin addin, SldWorks.IModelView mv, DocumentEventHandler doc)
		{
            userAddin = addin;
            view = (SldWorks.ModelView)mv;
			iSwApp = userAddin.SwApp;
			mod_doc = doc;
		}

		public bool AttachEventHandlers()
		{
			view.DestroyNotify2 += new SldWorks.DModelViewEvents_DestroyNotify2EventHandler(OnDestroy);
			view.RepaintNotify += new SldWorks.DModelViewEvents_RepaintNotifyEventHandler(OnRepaint);
			return true;
		}

		/// <summary>
		/// Removing fresh delegate instances works because delegates compare equal when target and
		/// method match.
		/// </summary>
		public bool DetachEventHandlers()
		{
			view.DestroyNotify2 -= new SldWorks.DModelViewEvents_DestroyNotify2EventHandler(OnDestroy);
			view.RepaintNotify -= new SldWorks.DModelViewEvents_RepaintNotifyEventHandler(OnRepaint);
			return true;
		}

		public int OnDestroy(int destroyType)
		{
			return 0;
        }

        public int OnRepaint(int repaintType)
        {
			return 0;
		}
	}
}
