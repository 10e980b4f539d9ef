/*
 * Base for the data providers: it stores the connection string, a caching switch and a cache
 * duration that derived constructors fill in, wraps command execution, and offers an image resize
 * helper. ResizeImageFile asks CalculateDimensions for the scaled size, redraws the picture with
 * high-quality settings and returns JPEG bytes.
 */
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Caching;

namespace PRIVOMEX.DAL
{
	/// <summary>
	/// Summary description for class DataAccess.
	/// </summary>	
	public abstract class DataAccess
	{
		#region Properties

		/// <summary>
		/// Caching is on by default until a derived constructor overrides it, as ShopProvider does
		/// from its settings.
		/// </summary>
		private bool _enableCaching = true;

		/// <summary>
		/// Reads HttpContext.Current, so it only works during a web request; outside one the null
		/// context throws.
		/// </summary>
		protected Cache Cache
		{
			get { return HttpContext.Current.Cache; }
		}

		private int _CacheDuration;
		protected int CacheDuration
		{
			get
			{
				return _CacheDuration;
			}

			set
			{
				_CacheDuration = value;
			}
		}

		private string _ConnectionString;
		protected string ConnectionString
		{
			get
			{
				return _ConnectionString;
			}

			set
			{
				_ConnectionString = value;
			}
		}

		/// <summary>
		/// Indicates whether to use cache or not
		/// </summary>
		protected bool EnableCaching
		{
			get { return _enableCaching; }
			set { _enableCaching = value; }
		}

		#endregion

		#region Methods

		protected int ExecuteNonQuery(DbCommand cmd)
		{
			return cmd.ExecuteNonQuery();
		}

		protected IDataReader ExecuteReader(DbCommand cmd)
		{
			return ExecuteReader(cmd, CommandBehavior.Default);
		}

		protected IDataReader ExecuteReader(DbCommand cmd, CommandBehavior behavior)
		{
			return cmd.ExecuteReader(behavior);
		}

		protected object ExecuteScalar(DbCommand cmd)
		{
			return cmd.ExecuteScalar();
		}

		/// <summary>
		/// The longer side of the result equals targetSize and the other side keeps the aspect
		/// ratio. Nothing stops a small image from being enlarged, and the output is always 24-bit
		/// JPEG whatever the input format.
		/// </summary>
		protected byte[] ResizeImageFile(byte[] imageFile, int targetSize)
		{
			using (System.Drawing.Image original = System.Drawing.Image.FromStream(new System.IO.MemoryStream(imageFile)))
			{
				System.Drawing.Size newSize = CalculateDimensions(original.Size, targetSize);
				using (System.Drawing.Bitmap imageOut = new System.Drawing.Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
				{
					using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(imageOut))
					{
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
						g.DrawImage(original, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), newSize));
						System.IO.MemoryStream imageStream = new System.IO.MemoryStream();
						imageOut.Save(imageStream, System.Drawing.Imaging.ImageFormat.Jpeg);
						return imageStream.ToArray();
					}
				}
			}
		}

		/// <summary>
		/// Example: 800x600 with target 200 takes the else branch and gives 200x150 (600*0.25),
		/// while 300x600 gives 100x200. Square images use the else branch, and the int cast
		/// truncates any fraction.
		/// </summary>
		protected System.Drawing.Size CalculateDimensions(System.Drawing.Size oldSize, int targetSize)
		{
			System.Drawing.Size newSize = new System.Drawing.Size();
			if (oldSize.Height > oldSize.Width)
			{
				newSize.Width =
					(int)(oldSize.Width * ((float)targetSize / (float)oldSize.Height));
				newSize.Height = targetSize;
			}
			else
			{
				newSize.Width = targetSize;
				newSize.Height = (int)(oldSize.Height * ((float)targetSize / (float)oldSize.Width));
			}
			return newSize;
		}

		#endregion
	}
}
