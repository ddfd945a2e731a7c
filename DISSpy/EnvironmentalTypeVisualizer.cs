using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public class EnvironmentalTypeVisualizer : AttributeVisualizer
    {
        private int typeView = 0;

        public EnvironmentalTypeVisualizer() { }
        public override void visualize(object a, string name = "", params object[] extra)
        {
            var var = (EntityType)a;
            switch (typeView)
            {
                case 0:
                    ImGui.Selectable(string.Format("{0}: {1}",name, var));
                    break;
                case 1:{
                    string[] decodedTypeStringArray = EnumDictionary.getEnvironmentalString(var);
                    ImGui.BeginGroup();
                    ImGuiExt.Text("{0}: {1}",name, var);
                    ImGui.Indent();
                    ImGuiExt.Text("Kind: {0} ({1})",decodedTypeStringArray[0], var.field(EntityType.EnumFields.KIND));
                    ImGuiExt.Text("Domain: {0} ({1})",decodedTypeStringArray[1], var.field(EntityType.EnumFields.DOMAIN));
                    ImGuiExt.Text("Country: {0} ({1})",decodedTypeStringArray[2], var.field(EntityType.EnumFields.COUNTRY));
                    ImGuiExt.Text("Category: {0} ({1})",decodedTypeStringArray[3], var.field(EntityType.EnumFields.CATEGORY));
                    ImGuiExt.Text("Subcategory: {0} ({1})",decodedTypeStringArray[4], var.field(EntityType.EnumFields.SUBCATEGORY));
                    ImGuiExt.Text("Specific: {0} ({1})",decodedTypeStringArray[5], var.field(EntityType.EnumFields.SPECIFIC));
                    ImGuiExt.Text("Extra: {0} ({1})",decodedTypeStringArray[6], var.field(EntityType.EnumFields.EXTRA));
                    ImGui.Unindent();
                    ImGui.EndGroup();
                    break;
                }
            }

            if (ImGui.IsItemClicked())
            {
                ++typeView;
                typeView %= 2;
            }
            if (ImGui.IsItemHovered()){
                ImGui.SetTooltip("Click to cycle between decoded view");
            }
        }
    }
}
