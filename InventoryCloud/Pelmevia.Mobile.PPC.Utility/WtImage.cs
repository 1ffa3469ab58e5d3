using System;
using System.Reflection;
using System.Drawing;
using System.IO;
using PelmeviaLogger = Pelmevia.Utility.PelmeviaLogger;
using WtLogLevel = Pelmevia.Utility.WtLogLevel;

namespace Pelmevia.Mobile.PPC.Utility
{
    /// <summary>
    /// Provides the application's embedded images.
    /// </summary>
    public class WtImage
    {
        /// <summary>
        /// Gets the cancel image in grey color.
        /// </summary>
        public static Bitmap Cancel
        {
            // Like every property in this class, each read returns a new Bitmap that the caller
            // owns and should dispose. Reading the property repeatedly creates repeated copies.
            get
            {
                Bitmap btmpCancel = GetImage("InventoryControl.Images.Cancel.png");
                return btmpCancel;
            }
        }

        /// <summary>
        /// Gets the cancel image for use in blue backgrounds.
        /// </summary>
        public static Bitmap CancelForBlueBg
        {
            get
            {
                // Some names carry the "InventoryControl.Images." prefix and some do not. Each
                // string must be the resource name exactly as embedded, so renaming or moving an
                // image file means updating the matching string here.
                Bitmap btmpCancel = GetImage("Cancel_forBlueBg.gif");
                return btmpCancel;
            }
        }

        /// <summary>
        /// Gets the List.
        /// </summary>
        public static Bitmap List
        {
            get
            {
                Bitmap btmpCancel = GetImage("list16.png");
                return btmpCancel;
            }
        }

        /// <summary>
        /// Gets the OK image in grey color.
        /// </summary>
        public static Bitmap OK
        {
            get
            {
                Bitmap btmpOK = GetImage("InventoryControl.Images.OK.png");
                return btmpOK;
            }
        }

        /// <summary>
        /// Gets the save image in grey color.
        /// </summary>
        public static Bitmap Save
        {
            get
            {
                Bitmap btmpTrace = GetImage("InventoryControl.Images.Save.png");
                return btmpTrace;
            }
        }

        /// <summary>
        /// Gets the upload image.
        /// </summary>
        public static Bitmap Upload
        {
            get
            {
                Bitmap btmpUpload = GetImage("upload.png");
                return btmpUpload;
            }
        }

        /// <summary>
        /// Gets the upload critial image.
        /// </summary>
        public static Bitmap UploadCritical
        {
            get
            {
                Bitmap btmpUpload = GetImage("uploadCritical.png");
                return btmpUpload;
            }
        }

        /// <summary>
        /// Gets the find image in grey color.
        /// </summary>
        public static Bitmap Find
        {
            get
            {
                Bitmap btmpFind = GetImage("InventoryControl.Images.Find.png");
                return btmpFind;
            }
        }

        /// <summary>
        /// Gets the find image in active color.
        /// </summary>
        public static Bitmap FindActive
        {
            get
            {
                Bitmap btmpFind = GetImage("ic_lookup_active.gif");
                return btmpFind;
            }
        }

        /// <summary>
        /// Gets the clear search image.
        /// </summary>
        public static Bitmap ClearSearch
        {
            get
            {
                Bitmap btmpClearSearch = GetImage("x_search.png");
                return btmpClearSearch;
            }
        }

        /// <summary>
        /// Gets the selector image (down arrow).
        /// </summary>
        public static Bitmap Selector
        {
            get
            {
                Bitmap btmpSelector = GetImage("Selector.gif");
                return btmpSelector;
            }
        }

        /// <summary>
        /// Gets the sigqature image.
        /// </summary>
        public static Bitmap Signature
        {
            get
            {
                Bitmap btmpSignature = GetImage("Signature.png");
                return btmpSignature;
            }
        }

        /// <summary>
        /// Gets the printer image.
        /// </summary>
        public static Bitmap Printer
        {
            get
            {
                Bitmap btmpPrinter = GetImage("Printer.png");
                return btmpPrinter;
            }
        }

        /// <summary>
        /// Gets the camera image.
        /// </summary>
        public static Bitmap Camera
        {
            get
            {
                Bitmap btmpCamera = GetImage("camera.png");
                return btmpCamera;
            }
        }

        /// <summary>
        /// Gets the edit image.
        /// </summary>
        public static Bitmap Edit
        {
            get
            {
                Bitmap btmpEdit = GetImage("edit.png");
                return btmpEdit;
            }
        }

        /// <summary>
        /// Gets the Add image.
        /// </summary>
        public static Bitmap Add
        {
            get
            {
                Bitmap btmpAdd = GetImage("InventoryControl.Images.Add.png");
                return btmpAdd;
            }
        }

        /// <summary>
        /// Gets the DownloadPicture.
        /// </summary>
        public static Bitmap DownloadPicture
        {
            get
            {
                Bitmap btmpDlPicture = GetImage("DownloadPicture.png");
                return btmpDlPicture;
            }
        }

        /// <summary>
        /// Gets the Perform Transaction image.
        /// </summary>
        public static Bitmap PerformTransaction
        {
            get
            {
                Bitmap btmpClock = GetImage("PerformTransaction.png");
                return btmpClock;
            }
        }

        /// <summary>
        /// Gets the Clear image.
        /// </summary>
        public static Bitmap Clear
        {
            get
            {
                Bitmap btmpClear = GetImage("Eraser16.png");
                return btmpClear;
            }
        }

        /// <summary>
        /// Gets the Rotate image.
        /// </summary>
        public static Bitmap Rotate
        {
            get
            {
                Bitmap btmpClear = GetImage("rotate16.png");
                return btmpClear;
            }
        }

        /// <summary>
        /// Gets the Left Arrow image.
        /// </summary>
        public static Bitmap LeftArrow
        {
            get
            {
                Bitmap btmpLeftArrow = GetImage("arrowLeft16.png");
                return btmpLeftArrow;
            }
        }

        /// <summary>
        /// Gets the Right Arrow image.
        /// </summary>
        public static Bitmap RightArrow
        {
            get
            {
                Bitmap btmpRightArrow = GetImage("arrowRight16.png");
                return btmpRightArrow;
            }
        }

        /// <summary>
        /// Gets the Delete image.
        /// </summary>
        public static Bitmap Delete
        {
            get
            {
                Bitmap btmpDelete = GetImage("Delete16.png");
                return btmpDelete;
            }
        }

        /// <summary>
        /// Gets the InventoryCloudLogo image.
        /// </summary>
        public static Bitmap InventoryCloudLogo
        {
            get
            {
                Bitmap ictrlLogo = GetImage("InventoryControl.Images.InventoryCloudLogo.png");
                return ictrlLogo;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_add image.
        /// </summary>
        public static Bitmap AddQuantity
        {
            get
            {
                // AddQuantity loads the ic_home_menu_add resource, so the property name and the
                // resource name cannot be derived from each other.
                Bitmap multiAdd = GetImage("InventoryControl.Images.ic_home_menu_add.png");
                return multiAdd;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_adjust image.
        /// </summary>
        public static Bitmap Adjust
        {
            get
            {
                Bitmap btmpAdjust = GetImage("InventoryControl.Images.ic_home_menu_adjust.png");
                return btmpAdjust;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_assemble image.
        /// </summary>
        public static Bitmap Assemble
        {
            get
            {
                Bitmap btmpAssemble = GetImage("InventoryControl.Images.ic_home_menu_assemble.png");
                return btmpAssemble;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_audit image.
        /// </summary>
        public static Bitmap Audit
        {
            get
            {
                Bitmap btmpAudit = GetImage("InventoryControl.Images.ic_home_menu_audit.png");
                return btmpAudit;
            }
        }

        /// <summary>
        /// Gets the gradient_background image.
        /// </summary>
        public static Bitmap BackgroundGradient
        {
            get
            {
                Bitmap ictrlBackgroundGradient = GetImage("gradient_background.png");
                return ictrlBackgroundGradient;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_checkin image.
        /// </summary>
        public static Bitmap CheckIn
        {
            get
            {
                Bitmap btmpCheckIn = GetImage("InventoryControl.Images.ic_home_menu_checkin.png");
                return btmpCheckIn;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_checkout image.
        /// </summary>
        public static Bitmap CheckOut
        {
            get
            {
                Bitmap multiCheckout = GetImage("InventoryControl.Images.ic_home_menu_checkout.png");
                return multiCheckout;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_funding_audit image.
        /// </summary>
        public static Bitmap FundingAudit
        {
            get
            {
                Bitmap btmpFundingAudit = GetImage("ic_home_menu_funding_audit.gif");
                return btmpFundingAudit;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_convert image.
        /// </summary>
        public static Bitmap ConvertAsset
        {
            get
            {
                Bitmap btmpConvert = GetImage("ic_home_menu_convert.gif");
                return btmpConvert;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_details image.
        /// </summary>
        public static Bitmap Details
        {
            get
            {
                Bitmap btmpDetails = GetImage("InventoryControl.Images.ic_home_menu_details.png");
                return btmpDetails;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_dispose image.
        /// </summary>
        public static Bitmap Dispose
        {
            get
            {
                // This is a static property that returns an image. It is not an IDisposable
                // implementation, and the class holds no resources of its own to release.
                Bitmap btmpDispose = GetImage("InventoryControl.Images.ic_home_menu_dispose.png");
                return btmpDispose;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_edit image.
        /// </summary>
        public static Bitmap EditAsset
        {
            get
            {
                Bitmap btmpEdit = GetImage("InventoryControl.Images.ic_home_menu_edit.png");
                return btmpEdit;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_new_item image.
        /// </summary>
        public static Bitmap NewItem
        {
            get
            {
                Bitmap btmpNewItem = GetImage("InventoryControl.Images.ic_home_menu_new_item.png");
                return btmpNewItem;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_inventory image.
        /// </summary>
        public static Bitmap NewMultiQuantityAsset
        {
            get
            {
                // This resource is a GIF under the prefixed name. Bitmap detects the format from
                // the stream content, so the extension matters only as part of the resource name.
                Bitmap btmpNewMultiQuantityAsset = GetImage("InventoryControl.Images.ic_home_menu_inventory.gif");
                return btmpNewMultiQuantityAsset;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_move image.
        /// </summary>
        public static Bitmap Move
        {
            get
            {
                Bitmap btmpMove = GetImage("InventoryControl.Images.ic_home_menu_move.png");
                return btmpMove;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_quick_checkin image.
        /// </summary>
        public static Bitmap QuickCheckIn
        {
            get
            {
                Bitmap btmpQuickCheckIn = GetImage("ic_home_menu_quick_checkin.gif");
                return btmpQuickCheckIn;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_quick_checkout image.
        /// </summary>
        public static Bitmap QuickCheckOut
        {
            get
            {
                Bitmap btmpQuickCheckOut = GetImage("ic_home_menu_quick_checkout.gif");
                return btmpQuickCheckOut;
            }
        }

        /// <summary>
        /// Gets the ic_info_normal.gif.
        /// </summary>
        public static Bitmap Info
        {
            get
            {
                Bitmap btmpInfo = GetImage("ic_info_normal.gif");
                return btmpInfo;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_receive image.
        /// </summary>
        public static Bitmap Receive
        {
            get
            {
                Bitmap btmpReceived = GetImage("InventoryControl.Images.ic_home_menu_receive.png");
                return btmpReceived;
            }
        }

        /// <summary>
        /// Gets the ic_home_menu_pick image.
        /// </summary>
        public static Bitmap Ship
        {
            get
            {
                // The property name and the image file differ: Ship loads the pick image. When
                // replacing artwork, search by resource name rather than by property name.
                Bitmap btmpPick = GetImage("InventoryControl.Images.ic_home_menu_pick.png");
                return btmpPick;
            }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="sImageName">Name of the resource</param>
        /// <returns>The bitmap from resources</returns>
        private static Bitmap GetImage(string sImageName)
        {
            // Every call loads and decodes the resource again and returns a new Bitmap. Nothing is
            // cached, so frequently read properties pay the full decode cost each time.
            try
            {
                // Resources are looked up in the assembly that contains this class. An image
                // embedded in a calling assembly is not found here, even when the name matches.
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The name must equal the embedded manifest resource name exactly, including case
                // and any namespace prefix. A name that matches nothing yields a null stream here,
                // not an exception.
                Stream myStream = assembly.GetManifestResourceStream(sImageName);
                // A null stream makes this constructor throw, which lands in the catch below. The
                // stream is left open because a Bitmap built from a stream reads from it for its
                // own lifetime.
                return new Bitmap(myStream);
            }
            catch (Exception ex)
            {
                // Any failure, whether a missing resource or undecodable data, is logged with the
                // requested name and not rethrown. For example, the log line reads "Get upload.png
                // : " followed by the exception message.
                PelmeviaLogger.Log(WtLogLevel.Error,
                    string.Format("Get {0} : {1}", sImageName, ex.Message));
            }

            // Only reached after a failure. Returning a 1x1 bitmap instead of null means callers
            // never need a null check, but a missing image then shows as a single pixel and can
            // only be noticed in the log.
            return new Bitmap(1, 1);
        }
    }
}
