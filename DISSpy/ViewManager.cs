/*
 * Owns a fixed list of eight views and passes each PDU to all of them. On every tick it first
 * draws a main-menu combo box for choosing the current view, then ticks every view. Only the
 * selected view is told it is current; the others are still ticked, so their streams and rules
 * keep running while hidden.
 */
using System.Collections.Generic;
using ImGuiNET;

namespace DISSpy
{
    public class ViewManager
    {
        List<View> myViews = new List<View>();
        private DISSpy mySpy = null;
        /// <summary>
        /// Index into myViews of the selected view; it starts at 0, the NetworkView.
        /// </summary>
        private int currentView;

        public ViewManager(DISSpy aSpy)
        {
            mySpy = aSpy;
            myViews.Add(new NetworkView(mySpy));
            myViews.Add(new EntityView(mySpy));
            myViews.Add(new EventView(mySpy));
            myViews.Add(new AggregateView(mySpy));
            myViews.Add(new EnvironmentalView(mySpy));
            myViews.Add(new RadioView(mySpy));
            myViews.Add(new DataView(mySpy));
            myViews.Add(new PduView(mySpy));
        }

        public void reset()
        {
            foreach (var view in myViews)
            {
               view.clear();
            }
        }
        /// <summary>
        /// Linear search by name; returns the first match or null, and the rule initializers check
        /// for null.
        /// </summary>
        public View findView(string aViewName)
        {
            foreach (var view in myViews)
            {
                if (view.name == aViewName)
                    return view;
            }
            return null;
        }
        public void tick(double aTime)
        {

            // When BeginMainMenuBar returns false, EndMainMenuBar is skipped, as ImGui expects.
            if (ImGui.BeginMainMenuBar())
            {
                string[] viewNames = new string[myViews.Count];
                for (int i = 0; i < myViews.Count; i++)
                {
                    viewNames[i] = myViews[i].name;
                }

                ImGui.PushItemWidth(125.0f);
                // The combo has an empty label and previews the current view's name; the list of
                // names is rebuilt every frame.
                if (ImGui.BeginCombo("", viewNames[currentView] ))
                {                   
                    for (int i = 0; i < viewNames.Length; i++)                    
                    {
                        bool isSelected = currentView == i;

                        if (ImGui.Selectable(viewNames[i], isSelected))
                        { 
                            currentView = i;
                        }

                        // Focuses the selected entry when the combo opens.
                        if (currentView == i)
                        {
                            ImGui.SetItemDefaultFocus();
                        }
                    }
                    ImGui.EndCombo();

                }
                ImGui.PopItemWidth();
                ImGui.EndMainMenuBar();
            }

            // Every view ticks each frame; isCurrentView is true only for the selected index.
            for (int i = 0; i < myViews.Count; i++)
            {
                myViews[i].tick(aTime, i == currentView);
            }
        }

        /// <summary>
        /// Same effect as reset: clears the streams of every view.
        /// </summary>
        public void clear()
        {
            foreach (var view in myViews)
            {
                view.clear();
            }
        }

        /// <summary>
        /// Every view receives every PDU; the base View.newPdu does nothing with it.
        /// </summary>
        public void newPdu(DIS.Pdu aPdu)
        {
            foreach (var view in myViews)
            {
                view.newPdu(aPdu);
            }
        }
    }
}
