// Stand-in for MvvmLight's GalaSoft.MvvmLight.ViewModelBase, which the package registry does not serve:
// a small working replacement with only what the plug-in calls.
using System.ComponentModel;

namespace GalaSoft.MvvmLight
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
