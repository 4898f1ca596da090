using System.Security.Policy;
using System.Windows;
using System.Windows.Threading;

namespace BraviVia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        
    }
}
