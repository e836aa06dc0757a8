// Stand-in for SkinSoft VisualStyler, a commercial library that skins Windows Forms and that no
// package registry serves. It holds only what frmMain.Designer.cs uses and draws no skin: the
// form keeps its plain look. It makes and checks no licence; License is only kept as it is set.
using System.ComponentModel;
using System.Reflection;

namespace SkinSoft.VisualStyler
{
    public enum ShadowStyle
    {
    }

    public class VisualStyler : Component, ISupportInitialize
    {
        public VisualStyler(IContainer container)
        {
            container.Add(this);
        }

        public Licensing.VisualStylerLicense License { get; set; }

        public ShadowStyle ShadowStyle { get; set; }

        public void LoadVisualStyle(Assembly assembly, string styleName)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace SkinSoft.VisualStyler.Licensing
{
    public class VisualStylerLicense
    {
    }
}
