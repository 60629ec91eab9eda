/*
 * Static constructor prepares MVVM Light's dispatcher helper once, before any App instance exists.
 */
using System.Windows;
using GalaSoft.MvvmLight.Threading;

namespace MasterDetailDemo
{
    public partial class App
    {
        static App()
        {
            DispatcherHelper.Initialize();
        }
    }    
}
