/*
 * Page code-behind that only builds its markup-defined content and holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Mathematical_Quiz
{
    public partial class Instruction : PhoneApplicationPage
    {
        public Instruction()
        {
            InitializeComponent();
        }
    }
}
