using System.Windows;

namespace SinDoomLauncher
{
    public partial class App : Application
    {
    }
}
