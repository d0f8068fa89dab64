/*
 * Converts the annotation frames of a UBI document into XmlFrame objects on a DocObject.
 * FillFrames walks the frames, and GetXmlFrame drops hyperlink and zero-size frames before running
 * one Fill method per attribute. Each Fill method catches UBIException and stores a fallback, so
 * one unreadable attribute does not lose the whole frame. Stamp frames also have their image
 * written to a MediaData\Stamps folder under the current directory. Creator and modifier IDs
 * become display names through a query on the user schema via SaperionAccess.SapApp.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Com.Saperion.UBI;
using PeldeRel.ExtensionTypes;
using Document = Com.Saperion.UBI.Document;

namespace PeldeRel.Migration.ExportDocuments
{
    internal static class FrameReader
    {
        /// <summary>
        /// Upper-case file names of the standard stamp images. A stamp whose image file matches one
        /// of these is exported with Active false.
        /// </summary>
        private static readonly List<string> StandardStampImages = new List<string>

        {
            "ABGELEHNT.BMP",
            "ANGENOMMEN.BMP",
            "BESCHEID I.O..BMP",
            "BESCHEID IN ORDNUNG.BMP",
            "EINSPRUCH.BMP",
            "GEPRÜFT I.O..BMP",
            "GEPRÜFT N.I.O..BMP",
        };

        /// <summary>
        /// Each pair maps a multi-character sequence to the single character that replaces it in
        /// frame text; the map is applied only in Export mode.
        /// </summary>
        private static readonly Dictionary<string, char> InvalidFileCharReplacementMap = new Dictionary<string, char>
        {
            { "Ã¼", 'ü' },
            { "ÃŸ", 'ß' },
            { "Ã¤", 'ä' },
            { "Ã¶", 'ö' },
            { "Ã„", 'Ä' },
            { "Ã–", 'Ö' },
            { "Ãœ", 'Ü' },
            { "â‚¬", '€' },
            { "Âµ", 'µ' },
            { "Â§", '§' },
            { "Â°", '°' },
            { "Â´", '´' },
            { "â€ž", '"' },
            { "â€œ", '"' },
        };

        /// <summary>
        /// Frames for which GetXmlFrame returns null are skipped. The collection is disposed after
        /// the loop; each XmlFrame holds only values already copied out.
        /// </summary>
        public static void FillFrames(Document subDoc, DocObject newSubDocObject)
        {
            var collection = subDoc.GetFrames();

            foreach (Frame frame in collection)
            {
                XmlFrame xmlFrame = GetXmlFrame(frame);
                if (xmlFrame != null)
                {
                    newSubDocObject.Frames.Add(xmlFrame);
                }
            }

            collection.Dispose();
        }

        /// <summary>
        /// FrameType must be set before FillFrameStamp runs, because a stamp is read only for stamp
        /// frames. A frame with zero width in either direction returns null before any further
        /// reads.
        /// </summary>
        private static XmlFrame GetXmlFrame(Frame frame)
        {
            var frameType = (FrameType)frame.GetFrameType();
            if (frameType == FrameType.Hyperlink)
            {
                return null;
            }

            var result = new XmlFrame
            {
                FrameType = frameType,
                WidthX = frame.GetWX(),
                WidthY = frame.GetWY(),
                PositionX = frame.GetX(),
                PositionY = frame.GetY(),
            };

            if (result.WidthX == 0 || result.WidthY == 0)
                return null;

            FillFrameColor(result, frame);
            FillFrameAcl(result, frame);
            FillFrameAsIcon(result, frame);
            FillFrameAspect(result, frame);
            FillFrameRotation(result, frame);
            FillFrameText(result, frame);
            FillFrameFont(result, frame);
            FillFrameTextAlignment(result, frame);
            FillFrameTextColor(result, frame);
            FillFrameTextStyle(result, frame);
            FillFrameTextSize(result, frame);
            FillFrameStamp(result, frame);
            FillFrameCreator(result, frame);
            FillFrameModifier(result, frame);
            FillFrameTimestamps(result, frame);

            return result;
        }

        /// <summary>
        /// Non-stamp frames keep Stamp null, so no stamp element is written for them.
        /// </summary>
        private static void FillFrameStamp(XmlFrame xmlFrame, Frame frame)
        {
            Stamp stamp = null;
            if (xmlFrame.FrameType == FrameType.Stamp)
            {
                stamp = frame.GetStamp();
            }

            if (stamp != null)
            {
                XmlStamp xmlStamp = GetXmlStamp(stamp);
                xmlFrame.Stamp = xmlStamp;

                // Runs after GetXmlStamp so that it can add the image path, name and Active flag
                // to the same XmlStamp.
                ExportStamp(stamp, xmlStamp);
            }
        }

        /// <summary>
        /// The four flags are read without a guard, so a UBIException from them leaves this method.
        /// Only the text read is guarded, and a failure there leaves StampText null.
        /// </summary>
        private static XmlStamp GetXmlStamp(Stamp stamp)
        {
            var xmlStamp = new XmlStamp
            {
                Copy = stamp.GetCopy(),
                KeepAspect = stamp.GetKeepAspect(),
                Scale = stamp.GetScale(),
                Signed = stamp.GetSigned()
            };

            try
            {
                // The text is encoded to bytes with the system default code page, and those bytes
                // are decoded again as UTF-8.
                var result = Encoding.Default.GetBytes(stamp.GetText());
                xmlStamp.StampText = Encoding.UTF8.GetString(result);
            }
            catch (UBIException)
            {
            }

            return xmlStamp;
        }

        #region Export Stamp

        /// <summary>
        /// Every stamp gets a new GUID-named .tif file, so images never overwrite each other. When
        /// StoreImage fails, the bundled DummyStamp resource is saved under that path instead, so
        /// Image names a written file either way.
        /// </summary>
        private static void ExportStamp(Stamp stamp, XmlStamp xmlStamp)
        {
            // The folder is resolved against the process's current working directory and is
            // created only when missing.
            string stampPath = Directory.GetCurrentDirectory() + "\\MediaData\\Stamps";
            if (!Directory.Exists(stampPath))
            {
                Directory.CreateDirectory(stampPath);
            }

            //Since we don't know the file format, we just save it as a .tif file. A dummy stamp image is created as a fallback.
            string imgPath = Path.Combine(stampPath, Guid.NewGuid().ToString() + ".tif");

            try
            {
                stamp.StoreImage(imgPath);
            }
            catch (UBIException)
            {
                global::ExportDocuments.Resource.DummyStamp.Save(imgPath);
            }

            xmlStamp.Image = imgPath;
            xmlStamp.Name = GetStampName(stamp);

            try
            {
                string imageFilename = stamp.GetImage();
                // Active is true when the image file is not a standard stamp image, and false when
                // the image name cannot be read.
                xmlStamp.Active = !StandardStampImageExists(imageFilename);
            }
            catch (UBIException)
            {
                xmlStamp.Active = false;
            }
        }

        /// <summary>
        /// Returns the image file name without folder or extension, for example
        /// "C:\img\Approved.bmp" gives "Approved". Non-system exceptions give the fixed fallback
        /// name.
        /// </summary>
        private static string GetStampName(Stamp stamp)
        {
            try
            {
                return Path.GetFileNameWithoutExtension(stamp.GetImage());
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                return "Stempel";
            }
        }

        /// <summary>
        /// The match ignores case and folder: "D:\stamps\Angenommen.bmp" becomes "ANGENOMMEN.BMP"
        /// and is found. A null name gives false.
        /// </summary>
        private static bool StandardStampImageExists(string filename)
        {
            string extractedFilename = Path.GetFileName(filename);
            return extractedFilename != null && !(StandardStampImages.IndexOf(extractedFilename.ToUpper(CultureInfo.InvariantCulture)) < 0);
        }

        #endregion

        #region Extract Frame Properties

        /// <summary>
        /// On UBIException the nullable attributes get null, so their ShouldSerialize check leaves
        /// the element out.
        /// </summary>
        private static void FillFrameColor(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.Color = frame.GetColor();
            }
            catch (UBIException)
            {
                xmlFrame.Color = null;
            }
        }

        private static void FillFrameAcl(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.Acl = frame.GetACL();
            }
            catch (UBIException)
            {
                xmlFrame.Acl = null;
            }
        }

        private static void FillFrameAsIcon(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.AsIcon = frame.GetAsIcon();
            }
            catch (UBIException)
            {
                xmlFrame.AsIcon = null;
            }
        }

        private static void FillFrameAspect(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.Aspect = frame.GetAspect();
            }
            catch (UBIException)
            {
                xmlFrame.Aspect = null;
            }
        }

        private static void FillFrameRotation(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.Rotation = frame.GetRotation();
            }
            catch (UBIException)
            {
                xmlFrame.Rotation = null;
            }
        }

        /// <summary>
        /// The buffer size is set before the text is read. In Export mode the text is read again
        /// and each replacement pair is applied in turn over the whole string; in other modes the
        /// raw text is kept. Null text stays null.
        /// </summary>
        private static void FillFrameText(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                frame.defaultBufferSize = 16384;
                xmlFrame.Text = frame.GetText();

                if (GlobalProperties.ExportMode == ExportMode.Export)
                {
                    string text = frame.GetText();
                    foreach (KeyValuePair<string, char> kvp in InvalidFileCharReplacementMap)
                    {
                        text = text?.Replace(kvp.Key, kvp.Value.ToString());
                    }

                    xmlFrame.Text = text;
                }
            }
            catch (UBIException)
            {
                xmlFrame.Text = null;
            }
        }

        private static void FillFrameTextColor(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.TextColor = frame.GetTextColor();
            }
            catch (UBIException)
            {
                xmlFrame.TextColor = null;
            }
        }

        private static void FillFrameFont(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.Font = frame.GetTextFont();
            }
            catch (UBIException)
            {
                xmlFrame.Font = null;
            }
        }

        /// <summary>
        /// Size falls back to 10 and alignment to 0 rather than null, because these elements are
        /// always serialized.
        /// </summary>
        private static void FillFrameTextSize(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.TextSize = frame.GetTextSize();
            }
            catch (UBIException)
            {
                xmlFrame.TextSize = 10;
            }
        }

        private static void FillFrameTextAlignment(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.TextAlignment = frame.GetTextAlignment();
            }
            catch (UBIException)
            {
                xmlFrame.TextAlignment = 0;
            }
        }

        /// <summary>
        /// The three styles are read in sequence; if a later read fails, the styles already read
        /// keep their values.
        /// </summary>
        private static void FillFrameTextStyle(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                xmlFrame.Bold = frame.GetTextBold();
                xmlFrame.Italic = frame.GetTextItalic();
                xmlFrame.Underline = frame.GetTextUnderline();
            }
            catch (UBIException)
            {
                xmlFrame.TextAlignment = 0;
            }
        }

        /// <summary>
        /// An unreadable creator ID gives an empty name, as does an ID with no matching user
        /// record.
        /// </summary>
        private static void FillFrameCreator(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                int creatorId = frame.GetCreatorId();
                xmlFrame.CreatorFullname = GetUserLangnameFromId(creatorId);
            }
            catch (UBIException)
            {
                xmlFrame.CreatorFullname = string.Empty;
            }
        }

        private static void FillFrameModifier(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                int modifierId = frame.GetModifierId();
                xmlFrame.ModifierFullname = GetUserLangnameFromId(modifierId);
            }
            catch (UBIException)
            {
                xmlFrame.ModifierFullname = string.Empty;
            }
        }

        /// <summary>
        /// Separate try blocks mean that failing to read one timestamp leaves the other intact; a
        /// failure stores an empty string.
        /// </summary>
        private static void FillFrameTimestamps(XmlFrame xmlFrame, Frame frame)
        {
            try
            {
                string creationDate = frame.GetCreationDate();
                xmlFrame.CreatedDate = GlobalMethods.GetNormalizedSystimestamp(creationDate);
            }
            catch (UBIException)
            {
                xmlFrame.CreatedDate = string.Empty;
            }

            try
            {
                string modifyDate = frame.GetModifyDate();
                xmlFrame.LastModifiedDate = GlobalMethods.GetNormalizedSystimestamp(modifyDate);
            }
            catch (UBIException)
            {
                xmlFrame.LastModifiedDate = string.Empty;
            }
        }

        /// <summary>
        /// Selects from the user schema with a filter such as "ID = 42", takes the first matching
        /// record and returns its LANGNAME property. With no match it returns an empty string. The
        /// cursor and the user document are disposed before returning.
        /// </summary>
        private static string GetUserLangnameFromId(int userId)
        {
            var filter = string.Format("ID = {0}", userId);

            using (Cursor cursor = SaperionAccess.SapApp.SelectSQL("XSUSR_SCHEMA", filter))
            {
                if (cursor.GetCount() > 0)
                {
                    cursor.First();
                    using (Document userDoc = cursor.GetDocument())
                    {
                        return userDoc.GetProperty("LANGNAME");
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #endregion
    }
}
