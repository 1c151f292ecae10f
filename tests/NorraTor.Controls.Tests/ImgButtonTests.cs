/*
 * Checks ImgButton's click handling through a subclass that exposes the protected OnClick. On an
 * enabled button a click raises ControlSelected with the button as sender, and once
 * ThisControlSelected is set the background image and fore colour switch to their selected values.
 * A disabled button raises nothing.
 */
using System;
using System.Drawing;
using NorraTor.Controls;
using Xunit;

namespace NorraTor.Controls.Tests
{
    public class ImgButtonTests
    {
        /// <summary>
        /// Exposes the protected OnClick so a test can fire a click directly, without a window or
        /// message loop.
        /// </summary>
        private class ClickableImgButton : ImgButton
        {
            public void Click() { OnClick(EventArgs.Empty); }
        }

        [Fact]
        public void Click_RaisesControlSelected_AndSelectionShowsTheSelectedImage()
        {
            Bitmap normal = new Bitmap(4, 4), selected = new Bitmap(4, 4);
            ClickableImgButton button = new ClickableImgButton { BodyImage = normal, BodyImage_Selected = selected, MainForeColor = Color.Black, MainForeColor_Selected = Color.White };
            object raisedBy = null;
            // The handler sets ThisControlSelected itself, and the image and colour asserts after
            // the click read what follows from that assignment.
            button.ControlSelected += sender => { raisedBy = sender; ((ImgButton)sender).ThisControlSelected = true; };
            Assert.Same(normal, button.BackgroundImage);

            button.Click();

            Assert.Same(button, raisedBy);
            Assert.True(button.ThisControlSelected);
            Assert.Same(selected, button.BackgroundImage);
            Assert.Equal(Color.White, button.ForeColor);
        }

        [Fact]
        public void Click_OnADisabledButton_RaisesNothing()
        {
            ClickableImgButton button = new ClickableImgButton { Enabled = false };
            bool raised = false;
            button.ControlSelected += sender => raised = true;

            button.Click();

            Assert.False(raised);
        }
    }
}
