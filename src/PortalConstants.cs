/*
 * Defines the fixed set of thumbnail profiles that the portal registers, each with a name, a
 * width, a height and an image quality.
 */
using SERP.Framework.Images;

namespace SERP.Portal.ImageCommon
{
	public class PortalConstants
	{
        /// <summary>
        /// The xs, sm, md, lg and xl profiles all keep a 3:2 ratio, for example 120 by 80 and 840
        /// by 560, and grow in size in that order.
        /// </summary>
        public static ThumbnailProfile ThumbnailProfileXs = new ThumbnailProfile()
        {
            Name = "xs",
            Width = 120,
            Height = 80,
            ImageQuality = 80
        };

		public static ThumbnailProfile ThumbnailProfileSm = new ThumbnailProfile()
		{
			Name = "sm",
			Width = 300,
			Height = 200,
			ImageQuality = 80
		};

		public static ThumbnailProfile ThumbnailProfileMd = new ThumbnailProfile()
		{
			Name = "md",
			Width = 450,
			Height = 300,
			ImageQuality = 80
		};

		public static ThumbnailProfile ThumbnailProfileLg = new ThumbnailProfile()
		{
			Name = "lg",
			Width = 600,
			Height = 400,
			ImageQuality = 80
		};

		public static ThumbnailProfile ThumbnailProfileXl = new ThumbnailProfile()
        {
            Name = "xl",
            Width = 840,
            Height = 560,
            ImageQuality = 80
        };

		/// <summary>
		/// Portrait reverses that ratio to 2:3 at 300 by 450; every profile here uses quality 80.
		/// </summary>
		public static ThumbnailProfile ThumbnailProfilePortrait = new ThumbnailProfile()
		{
			Name = "portrait",
			Width = 300,
			Height = 450,
			ImageQuality = 80
		};
	}
}
