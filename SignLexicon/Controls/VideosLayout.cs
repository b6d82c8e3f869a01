/*
 * Lays out two video containers side by side, each bound to one half of a shared VideosWrapper and
 * set as the other's sync partner. A width or height change recomputes three heights and
 * repositions both containers, and an orientation change repositions them with the heights already
 * computed. The result is one large and one small container, or two equal ones. All bounds are
 * proportional, so positions and sizes are fractions of the layout.
 */
using SignLexicon.Enums;
using SignLexicon.Implementations;
using SignLexicon.Models.Wrappers;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace SignLexicon.Controls
{
	public class VideosLayout : AbsoluteLayout
	{
		#region - Properties and Variables -

		/// <summary>
		/// Heights as fractions of the layout height, set by CalculateSizes and read by
		/// ResizeVideos for the large, equal and small widths.
		/// </summary>
		private double _maxVideoHeight;
		private double _medVideoHeight;
		private double _minVideoHeight;

		private readonly VideoContainer _leftContainer;
		private readonly VideoContainer _rightContainer;

		#endregion

		#region - Bindable Properties -

		public static readonly BindableProperty IsSyncroProperty =
			BindableProperty.Create(
				nameof(IsSyncro),
				typeof(bool),
				typeof(VideosLayout),
				defaultBindingMode: BindingMode.TwoWay);

		public bool IsSyncro
		{
			get { return (bool)GetValue(IsSyncroProperty); }
			set { SetValue(IsSyncroProperty, value); }
		}

		public static readonly BindableProperty VideosWrapperProperty =
			BindableProperty.Create(
				nameof(VideosWrapper),
				typeof(VideosWrapper),
				typeof(VideosLayout),
				defaultBindingMode: BindingMode.TwoWay);

		public VideosWrapper VideosWrapper
		{
			get { return (VideosWrapper)GetValue(VideosWrapperProperty); }
			set { SetValue(VideosWrapperProperty, value); }
		}

		public static readonly BindableProperty CurrentVideosOrientationProperty =
			BindableProperty.Create(
			nameof(CurrentVideosOrientation),
			typeof(VideosOrientation),
			typeof(VideosLayout),
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: (b, o, n) =>
			{
				if (b is VideosLayout videoLayout)
				{
					// Only repositions, reusing the heights last computed from the current size.
					if (n is VideosOrientation)
						videoLayout.ResizeVideos();
				}
			});

		public VideosOrientation CurrentVideosOrientation
		{
			get { return (VideosOrientation)GetValue(CurrentVideosOrientationProperty); }
			set { SetValue(CurrentVideosOrientationProperty, value); }
		}

		#endregion

		#region - Constructors -

		public VideosLayout()
		{
			_leftContainer = new VideoContainer();
			// Bound through this control's VideosWrapper, so assigning a new wrapper retargets
			// both containers without rebuilding them.
			_leftContainer.SetBinding(VideoContainer.VideoWrapperProperty, new Binding { Source = this, Path = $"{nameof(VideosWrapper)}.{nameof(VideosWrapper.LISWrapper)}" });

			_rightContainer = new VideoContainer();
			_rightContainer.SetBinding(VideoContainer.VideoWrapperProperty, new Binding { Source = this, Path = $"{nameof(VideosWrapper)}.{nameof(VideosWrapper.ASLWrapper)}" });

			_leftContainer.SyncroVideo = _rightContainer;
			_rightContainer.SyncroVideo = _leftContainer;

			// Empty bounds are placeholders until ResizeVideos sets the real proportional bounds.
			Children.Add(_leftContainer, new Rectangle(), AbsoluteLayoutFlags.All);
			Children.Add(_rightContainer, new Rectangle(), AbsoluteLayoutFlags.All);
		}

		#endregion

		#region - Override Methods -

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName is nameof(Height) || propertyName is nameof(Width))
			{
				// Must run before ResizeVideos, which reads the fields set here.
				CalculateSizes();
				ResizeVideos();
			}
		}

		#endregion

		#region - Private Methods -

		private void CalculateSizes()
		{
			var ratio = 0.5625 * Width;

			var width = Width * 0.69;
			var height = width * ratio;
			// Dividing by Width cancels the Width inside ratio, and dividing by Height turns the
			// height into a fraction; for Width 400 and Height 300, 0.69 gives 276 wide,
			// 276*225/400 = 155.25 tall, or 0.5175 of the height.
			_maxVideoHeight = height / Width / Height;

			width = Width * 0.49;
			height = width * ratio;
			_medVideoHeight = height / Width / Height;

			width = Width * 0.29;
			height = width * ratio;
			_minVideoHeight = height / Width / Height;
		}

		private void ResizeVideos()
		{
			switch (CurrentVideosOrientation)
			{
				case VideosOrientation.Left:
					// With proportional bounds, x 0 pins to the left edge and x 1 to the right, so
					// widths 0.69 and 0.29 leave a 0.02 gap between them.
					AbsoluteLayout.SetLayoutBounds(_leftContainer, new Rectangle(0, 0, 0.69, _maxVideoHeight));
					AbsoluteLayout.SetLayoutBounds(_rightContainer, new Rectangle(1, 0, 0.29, _minVideoHeight));
					return;
				case VideosOrientation.Center:
					AbsoluteLayout.SetLayoutBounds(_leftContainer, new Rectangle(0, 0, 0.49, _medVideoHeight));
					AbsoluteLayout.SetLayoutBounds(_rightContainer, new Rectangle(1, 0, 0.49, _medVideoHeight));
					return;
				case VideosOrientation.Right:
					AbsoluteLayout.SetLayoutBounds(_leftContainer, new Rectangle(0, 0, 0.29, _minVideoHeight));
					AbsoluteLayout.SetLayoutBounds(_rightContainer, new Rectangle(1, 0, 0.69, _maxVideoHeight));
					return;
				// Any other value leaves the current bounds unchanged.
				default:
					return;
			}
		}

		#endregion
	}
}
