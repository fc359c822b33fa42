using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace DbApi.PourUI
{

    public class CustomCheckedList:CheckedListBox
    {
        /// <summary>
        /// Indices of items that are drawn greyed out and locked. They must match positions in
        /// Items, so rebuild this list whenever items are removed or reordered.
        /// </summary>
        public List<int> DisabledIndicesX { get; set; }

        public CustomCheckedList():base()
        {
            DisabledIndicesX = new List<int>();
            this.DoubleBuffered = true;
            this.CheckOnClick = true;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            //This portion of code is used to disable the checked list item
            Size glyphSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal);
            int yTranslation;
            // Centers the glyph vertically. The same offset is used as the x position, so the
            // glyph is inset equally from the left. Example: a 16px row with a 13px glyph gives
            // (16-13)/2 = 1.
            yTranslation = (e.Bounds.Height - glyphSize.Height) / 2;
            if (DisabledIndicesX.Contains(e.Index))
            {
                // Draws over the enabled check box that the base class has just painted.
                CheckBoxRenderer.DrawCheckBox(e.Graphics,
                    new Point(yTranslation, e.Bounds.Top + yTranslation),
                    GetItemChecked(e.Index) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled: System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled);
            }
        }


        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            // ItemCheck handlers run inside the base call, so the change is cancelled before it:
            // they see no new value for a disabled item.
            if (DisabledIndicesX.Contains(ice.Index))
            {
                // Cancels the change for both clicks and programmatic SetItemChecked calls.
                ice.NewValue = ice.CurrentValue;
            }

            base.OnItemCheck(ice);
        }
    }
}
