/*
 * Draws an environmental entity type either as one selectable line or as an indented group that
 * lists each of its seven fields with a decoded name and its raw number. Clicking the drawn item
 * switches between the two forms, and each visualizer instance keeps its chosen form from frame to
 * frame.
 */
using DIS;
using ImGuiNET;
using Util;

namespace DISSpy
{
    public class EnvironmentalTypeVisualizer : AttributeVisualizer
    {
        /// <summary>
        /// 0 is the single line and 1 is the expanded field list; it starts at 0, so the compact
        /// form shows first.
        /// </summary>
        private int typeView = 0;

        public EnvironmentalTypeVisualizer() { }
        public override void visualize(object inValue, string name = "", params object[] extra)
        {
            var type = (EntityType)inValue;
            switch (typeView)
            {
                case 0:
                    ImGui.Selectable(string.Format("{0}: {1}",name, type));
                    break;
                case 1:{
                    // Indexed 0 to 6 to match the seven field lines below, so the returned array
                    // must hold at least seven entries.
                    string[] decodedTypeStringArray = EnumDictionary.getEnvironmentalString(type);
                    ImGui.BeginGroup();
                    ImGuiExt.Text("{0}: {1}",name, type);
                    ImGui.Indent();
                    ImGuiExt.Text("Kind: {0} ({1})",decodedTypeStringArray[0], type.field(EntityType.EnumFields.KIND));
                    ImGuiExt.Text("Domain: {0} ({1})",decodedTypeStringArray[1], type.field(EntityType.EnumFields.DOMAIN));
                    ImGuiExt.Text("Country: {0} ({1})",decodedTypeStringArray[2], type.field(EntityType.EnumFields.COUNTRY));
                    ImGuiExt.Text("Category: {0} ({1})",decodedTypeStringArray[3], type.field(EntityType.EnumFields.CATEGORY));
                    ImGuiExt.Text("Subcategory: {0} ({1})",decodedTypeStringArray[4], type.field(EntityType.EnumFields.SUBCATEGORY));
                    ImGuiExt.Text("Specific: {0} ({1})",decodedTypeStringArray[5], type.field(EntityType.EnumFields.SPECIFIC));
                    ImGuiExt.Text("Extra: {0} ({1})",decodedTypeStringArray[6], type.field(EntityType.EnumFields.EXTRA));
                    ImGui.Unindent();
                    ImGui.EndGroup();
                    break;
                }
            }

            // After EndGroup the whole group counts as the last item, so a click anywhere in the
            // expanded list also toggles; the modulo keeps the value at 0 or 1.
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
