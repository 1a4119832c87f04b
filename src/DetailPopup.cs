/*
 * Builds and animates a popup that shows a caller-supplied ScrollViewer inside a bordered card
 * with a round close button. All state is static, so one popup at a time is managed for the whole
 * app. ShowPopup builds a new popup through CreatePopup when isOpen is false, then opens it with a
 * flip, grow and fade-in storyboard. Entering the close button runs ClosePopup, which plays a
 * spin, shrink and fade-out storyboard and hides the popup once that storyboard completes. The
 * Change helpers only add animations to the storyboard they are given; the caller starts it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Linq;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Input;

namespace ClassSchedule
{
    public class DetailPopup
    {
        /// <summary>
        /// Turns the close icon's path string into an image source each time a popup is built.
        /// </summary>
        static ImageSourceConverter converter = new ImageSourceConverter();

        /// <summary>
        /// Shared by the open and close animations. Each of them stops the current storyboard and
        /// replaces it, so only one runs at a time.
        /// </summary>
        static Storyboard storyboard = new Storyboard();

        static Popup PopupDetail;
        static Canvas canvas;
        static Border border;

        static Grid gridWithBorder;

        static Grid gridBtn;

        static Ellipse ellipse;

        static Image image;

        /// <summary>
        /// True from the moment a popup is built until ClosePopup runs. While it is true, ShowPopup
        /// reuses the existing popup instead of building a new one.
        /// </summary>
        static bool isOpen = false;

        /// <summary>
        /// Builds the tree popup, canvas, border, grid and viewer, places the close button on the
        /// canvas, and adds the popup to the given panel.
        /// </summary>
        static Popup CreatePopup(Panel grid, double width, double height, ScrollViewer viewer)
        {
            // Clamps the size to 300–400 wide and 200–600 tall, so a request of 480 by 800 becomes
            // 400 by 600.
            if (width > 400) width = 400;
            if (width < 300) width = 300;
            if (height > 600) height = 600;
            if (height < 200) height = 200;
            // The last cycle's popup is closed and taken off its panel, even while its close
            // animation still runs, so only one popup is ever on the page.
            if (PopupDetail != null)
            {
                PopupDetail.IsOpen = false;
                ((Panel)PopupDetail.Parent).Children.Remove(PopupDetail);
            }
            PopupDetail = new Popup()
            {
                Height = height,
                Width = width,
            };

            canvas = new Canvas()
            {
                Height = height,
                Width = width,
            };


            // The card is inset 40 on every side, leaving room for the close button in the corner;
            // at 400 by 600 it is 320 by 520. Its colors come from the phone theme brushes.
            border = new Border()
            {
                Width = width - 80,
                Height = height - 80,
                Margin = new Thickness(40, 40, 40, 40),
                BorderBrush = (SolidColorBrush)Application.Current.Resources["PhoneForegroundBrush"],
                BorderThickness = new Thickness(2),
                CornerRadius = new CornerRadius(10),
                Background = (SolidColorBrush)Application.Current.Resources["PhoneBackgroundBrush"]
            };
            // Matches the border's inner size and has a single row that holds the caller's viewer.
            gridWithBorder = new Grid()
            {
                Width = width - 80,
                Height = height - 80,
                Margin = new Thickness(0, 0, 0, 0)
            };
            gridWithBorder.RowDefinitions.Add(new RowDefinition());
            gridWithBorder.Children.Add(viewer);
            border.Child = gridWithBorder;
            canvas.Children.Add(border);

            // An 80 by 80 hit area for the close button. The 60-pixel ellipse and icon, each with
            // a margin of 10, fill it exactly.
            gridBtn = new Grid()
            {
                Width = 80,
                Height = 80            
            };
            // Puts the button in the canvas's top right corner, over the border's corner; on a
            // 400-wide canvas it sits at left 320.
            Canvas.SetLeft(gridBtn, canvas.Width - 80);
            // Closing is triggered by MouseEnter, so it starts as soon as the pointer enters the
            // button area rather than on a click.
            gridBtn.MouseEnter += ClosePopup_MouseEnter;
            ellipse = new Ellipse
            {
                Width = 60,
                Height = 60,
                Stroke = new SolidColorBrush(Colors.White),
                StrokeThickness = 2,
                Fill = new SolidColorBrush(Colors.Black),
                Margin = new Thickness(10, 10, 10, 10)
            };
            gridBtn.Children.Add(ellipse);
            image = new Image() { Width = 60, Height = 60, HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Top, Margin = new Thickness(10, 10, 10, 10), Source = (ImageSource)converter.ConvertFromString("appbar.cancel.rest.png") };
            gridBtn.Children.Add(image);
            canvas.Children.Add(gridBtn);

            PopupDetail.Child = canvas;
            // These Grid attached properties place the popup in row 1, column 0 of the host panel.
            Grid.SetColumn(PopupDetail, 0);
            Grid.SetRow(PopupDetail, 1);
            grid.Children.Add(PopupDetail);
            return PopupDetail;
        }

        static void ClosePopup_MouseEnter(object sender, MouseEventArgs e)
        {
            ClosePopup();
        }

        /// <summary>
        /// Starts the closing animation. Actually hiding the popup waits for storyboard_Completed,
        /// so the popup stays visible while it spins out.
        /// </summary>
        static void ClosePopup()
        {
            // Only animates when the popup is showing; isOpen is cleared regardless, so the next
            // ShowPopup builds a new popup in place of this one.
            if (PopupDetail.IsOpen)
            {
                // Stopping and replacing the shared storyboard drops any opening animation still
                // running before the closing one is built.
                storyboard.Stop();
                storyboard.Children.Clear();
                storyboard = new Storyboard();
                // Spins the canvas a full turn about Z while shrinking it to nothing and fading it
                // out, all within 0.2 seconds.
                ChangeRotationZ(canvas, storyboard, 0, 360, 0.2);
                ChangeScale(canvas, storyboard, 1, 0, 0.2);
                ChangeOpacity(canvas, storyboard, 1, 0, 0.2);
                // This handler is attached only to the closing storyboard, so the opening
                // storyboard never hides the popup.
                storyboard.Completed += storyboard_Completed;
                storyboard.Begin();
            }
            isOpen = false;
        }

        /// <summary>
        /// Hides the popup after the closing animation ends. The popup stays in its panel until the
        /// next CreatePopup removes it.
        /// </summary>
        static void storyboard_Completed(object sender, EventArgs e)
        {
            PopupDetail.IsOpen = false;
        }

        /// <summary>
        /// The caller passes the host panel, the content and a requested size, which CreatePopup
        /// clamps. Size and content are used only when a new popup is built; a call while isOpen is
        /// true reuses the popup as it is.
        /// </summary>
        public static void ShowPopup(Panel grid, ScrollViewer viewer, double width, double height)
        {
            if (!isOpen)
            {
                CreatePopup(grid, width, height, viewer);
                isOpen = true;
            }

            // Animates only when the popup is hidden, so calling this again on an open popup does
            // nothing.
            if (!PopupDetail.IsOpen)
            {
                storyboard.Stop();
                storyboard.Children.Clear();
                storyboard = new Storyboard();
                PopupDetail.IsOpen = true;
                // The popup flips from -180 to 0 degrees about Y and grows from zero to full size
                // over 0.8 seconds, while fading in over 0.5.
                ChangeRotationY(canvas, storyboard, -180, 0, 0.8);
                ChangeScale(canvas, storyboard, 0, 1, 0.8);
                ChangeOpacity(canvas, storyboard, 0, 1, 0.5);
                storyboard.Begin();
            }
        }

        /// <summary>
        /// Builds the BackEase used by every rotation and scale animation. Its amplitude sets how
        /// far the value overshoots its target before settling back.
        /// </summary>
        static BackEase GiveOutAmplitude(double amplitude, EasingMode mode)
        {
            BackEase ease = new BackEase();
            ease.Amplitude = amplitude;
            ease.EasingMode = EasingMode.EaseOut;
            return ease;
        }

        static void ChangeRotationY(UIElement element, Storyboard storyboard, double from, double to, double second)
        {
            // Installs a fresh PlaneProjection on the element and animates it, replacing any
            // projection the element had.
            var projTransform = new PlaneProjection();
            element.Projection = projTransform;

            var animation = new DoubleAnimation();
            animation.From = from;
            animation.To = to;
            animation.Duration = new Duration(TimeSpan.FromSeconds(second));

            Storyboard.SetTarget(animation, projTransform);
            Storyboard.SetTargetProperty(animation,
                new PropertyPath(PlaneProjection.RotationYProperty));
            animation.EasingFunction = GiveOutAmplitude(0.2, EasingMode.EaseOut);

            storyboard.Children.Add(animation);
        }

        static void ChangeRotationZ(UIElement element, Storyboard storyboard, double from, double to, double second)
        {
            // Same as ChangeRotationY, but the fresh projection turns about Z, within the screen
            // plane.
            var projTransform = new PlaneProjection();
            element.Projection = projTransform;

            var animation = new DoubleAnimation();
            animation.From = from;
            animation.To = to;
            animation.Duration = new Duration(TimeSpan.FromSeconds(second));

            Storyboard.SetTarget(animation, projTransform);
            Storyboard.SetTargetProperty(animation,
                new PropertyPath(PlaneProjection.RotationZProperty));
            animation.EasingFunction = GiveOutAmplitude(0.2, EasingMode.EaseOut);

            storyboard.Children.Add(animation);
        }

        /// <summary>
        /// Animates ScaleX and ScaleY with identical values, so the element grows or shrinks
        /// evenly. The new ScaleTransform replaces any RenderTransform the element had.
        /// </summary>
        static void ChangeScale(Panel element, Storyboard storyboard, double from, double to, double second)
        {
            var scaleTransform = new ScaleTransform();
            element.RenderTransform = scaleTransform;
            // Centers the scaling on the element's middle. This reads Width and Height, so they
            // must be set explicitly, as CreatePopup does for the canvas.
            scaleTransform.CenterX = element.Width / 2;
            scaleTransform.CenterY = element.Height / 2;

            var animation = new DoubleAnimation();
            animation.From = from;
            animation.To = to;
            animation.Duration = new Duration(TimeSpan.FromSeconds(second));

            Storyboard.SetTarget(animation, scaleTransform);
            Storyboard.SetTargetProperty(animation,
                new PropertyPath(ScaleTransform.ScaleXProperty));
            animation.EasingFunction = GiveOutAmplitude(0.5, EasingMode.EaseOut);

            var animation2 = new DoubleAnimation();
            animation2.From = from;
            animation2.To = to;
            animation2.Duration = new Duration(TimeSpan.FromSeconds(second));
            Storyboard.SetTarget(animation2, scaleTransform);
            Storyboard.SetTargetProperty(animation2,
                new PropertyPath(ScaleTransform.ScaleYProperty));
            animation2.EasingFunction = GiveOutAmplitude(0.5, EasingMode.EaseOut);

            storyboard.Children.Add(animation);
            storyboard.Children.Add(animation2);
        }

        /// <summary>
        /// Targets the element's Opacity directly and has no easing, so the fade runs at a steady
        /// rate.
        /// </summary>
        static void ChangeOpacity(UIElement element, Storyboard storyboard, double from, double to, double second)
        {
            var animation = new DoubleAnimation();
            animation.From = from;
            animation.To = to;
            animation.Duration = new Duration(TimeSpan.FromSeconds(second));

            Storyboard.SetTarget(animation, element);
            Storyboard.SetTargetProperty(animation,
                new PropertyPath(UIElement.OpacityProperty));

            storyboard.Children.Add(animation);
        }
    }
}
