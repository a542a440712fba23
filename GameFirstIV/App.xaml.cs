using System.Windows;

namespace GameFirst_IV_3
{
    public partial class App : Application
    {
    }
}
