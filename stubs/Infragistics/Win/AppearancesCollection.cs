// Stand-in for Infragistics' Infragistics.Win.AppearancesCollection (commercial WinForms library, served by no registry): shared appearances by index or key.
using System.Collections.Generic;

namespace Infragistics.Win
{
    public class AppearancesCollection : List<Appearance>
    {
        public new int Add(Appearance appearance)
        {
            base.Add(appearance);
            return Count - 1;
        }

        public Appearance this[string key]
        {
            get { return Find(a => a.Key == key); }
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }
    }
}
