using System.Windows;

namespace QLLinhKien
{
    public partial class App : Application
    {
    }
}
