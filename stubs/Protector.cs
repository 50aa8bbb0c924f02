// Stand-in for the code protector's runtime, which the program calls but does not hold.
// It hides nothing and decodes nothing: a hidden string stands as the placeholder "#" + its number,
// so the same number always gives the same text.
using System.IO;
using System.Windows.Forms;

namespace XAPV5Kaea52XGHPpgf
{
    public static class nMt1gCmMqnmFG2E8ho
    {
        public static string xaIgP7dSaR(int number)
        {
            return "#" + number;
        }
    }
}

namespace i4B6XhFZpu05I8816G
{
    public static class j48HKywpRwYJQv2u7l
    {
        // The protector's start-up call: nothing to do here.
        public static void JshJ2sazHBGqW()
        {
        }
    }
}

namespace ObriTia
{
    public partial class Form1
    {
        // Would decode a hidden name: the name is handed back unchanged.
        private static string StnI0EnPN(string name)
        {
            return name;
        }

        // Reads the text of the file of that name beside the program.
        private static string BMeBcpK4w(string name)
        {
            return File.ReadAllText(Path.Combine(Application.StartupPath, name));
        }
    }
}
