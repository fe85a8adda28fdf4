using System.Windows;

namespace Launcher_Client
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
