using System.Management;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
namespace GameFirst_IV_3
{
}
