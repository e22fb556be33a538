using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.Security;
namespace ixvevo.dae.webclient
{
	public class Utility
	{
		public Utility()
		{
		}

		public static void ScaleResolution(ref int r_x, ref int r_y, int requested_x, int requested_y) {

			// check if using a valid res size
			if(( requested_x < r_x) && ( requested_y < r_y )) {

				// smaller than max, accept as is
				r_x = requested_x;
				r_y = requested_y;
				return;

			}
			else 
			{
				// lets do a ratio check
				//the following list is sorted by decreasing size according to the Cliet configuration utility (2.1 as of 6/22/02)

				if ((r_x > 2048) && (r_y > 1536))
				{
					r_x = 2048;
					r_y = 1536;
					return;
				}
				if ((r_x > 1920) && (r_y > 1200))
				{
					r_x = 1920;
					r_y = 1200;
					return;
				}
				if ((r_x > 1600) && (r_y > 1200)) {
					r_x = 1600;
					r_y = 1200;
					return;
				}

				if ((r_x > 1600) && (r_y > 1000)) {
					r_x = 1600;
					r_y = 1000;
					return;
				}

				if ((r_x > 1280) && (r_y > 1024)) { 
					r_x = 1280;
					r_y = 1024;
					return;
				} 

				if ((r_x > 1280) && (r_y > 960)) {
					r_x = 1280;
					r_y = 960;
					return;
				}

				if ((r_x > 1152) && (r_y > 864)) {
					r_x = 1152;
					r_y = 864;
					return;
				}

				if ((r_x > 1024) && (r_y > 768)) {
					r_x = 1024;
					r_y = 768;
					return;
				}

				if ((r_x > 800) && (r_y > 600)) {
					r_x = 800;
					r_y = 600;
					return;
				
				}

			}
			r_x = 640;
			r_y = 480;
		}
	}
}
