/*
 * Exercises the annotation service's private rendering and saving steps through MSTest's
 * reflection helpers. The Haftnotiz factory, the imaging wrapper and the PDF wrapper are all
 * replaced by Moq mocks. Each test builds the service with wrapper factory functions that always
 * return the shared wrapper mocks. It then invokes one private static or instance method with a
 * hand-built argument array and verifies which factory and wrapper calls happened, how often and
 * with which arguments. The Haftnotiz factory mock hands back one fixed content control and one
 * fixed 1×1 bitmap, so each test can follow that exact bitmap instance into the draw calls. All
 * mocks are rebuilt before every test, so call counts never carry over between tests, and only the
 * two XML tests go through the public Deserialize method on real files.
 */
namespace Torderel.DocumentViewer.AnnotationService.Test
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows;
    using System.Windows.Controls;

    using Torderel.DocumentViewer.AnnotationService.Factories;
    using Torderel.DocumentViewer.ConverterService.ApiWrapper;
    using Torderel.DocumentViewer.Contracts.Enums;
    using Torderel.DocumentViewer.Contracts.Interfaces;
    using Torderel.DocumentViewer.Model.Annotations;
    using Torderel.DocumentViewer.Model.AnnotationService;

    using Microsoft.VisualStudio.TestTools.UnitTesting;

    using Moq;

    /// <summary>
    /// Most tests here reach non-public members by name through PrivateType or PrivateObject. A
    /// renamed or re-signatured private method therefore breaks them at run time with a
    /// missing-member error, not at compile time.
    /// </summary>
    [TestClass]
    public class AnnotationServiceTest
    {
        /// <summary>
        /// Factory mock for Haftnotiz items, the only factory the tests configure. Its
        /// CreateContentControl and CreateBitmap calls are what the rendering tests count and match
        /// against.
        /// </summary>
        private Mock<IAnnotationFactory> _haftnotizFactoryMock;
        /// <summary>
        /// The Stempel and Textmarker factory mocks are never set up. Every test passes empty
        /// Stempel and TextMarker lists, so only the Haftnotiz path produces calls worth checking.
        /// </summary>
        private Mock<IAnnotationFactory> _stempelFactoryMock;
        private Mock<IAnnotationFactory> _textmarkerFactoryMock;
        /// <summary>
        /// Shared imaging wrapper mock. The imaging factory lambda returns it for any string, so
        /// calls the service makes on the wrappers it creates are recorded here.
        /// </summary>
        private Mock<IGdPictureImagingWrapper> _gdPictureImagingWrapperMock;
        /// <summary>
        /// Shared PDF wrapper mock, returned by the PDF factory lambda for any string and also
        /// passed straight into the PDF drawing methods.
        /// </summary>
        private Mock<IGdPicturePdfWrapper> _gdPicturePdfWrapperMock;
        /// <summary>
        /// Service built in Setup and typed as the public interface. Only the Deserialize tests use
        /// it; the other tests build their own instance so they can reach private members.
        /// </summary>
        private IAnnotationService _annotationService;

        /// <summary>
        /// MSTest runs this before every test method, giving each test fresh mocks with zero
        /// recorded calls, so Times.Once checks see only that test's calls.
        /// </summary>
        [TestInitialize]
        public void Setup()
        {
            _haftnotizFactoryMock = new Mock<IAnnotationFactory>();
            _stempelFactoryMock = new Mock<IAnnotationFactory>();
            _textmarkerFactoryMock = new Mock<IAnnotationFactory>();
            _gdPictureImagingWrapperMock = new Mock<IGdPictureImagingWrapper>();
            _gdPicturePdfWrapperMock = new Mock<IGdPicturePdfWrapper>();

            // Factories are registered under these three key strings; the same keys are repeated
            // in every test that builds its own service instance.
            var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                          {
                                              { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                              { "StempelFactory", _stempelFactoryMock.Object },
                                              { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                          };

            // Both lambdas ignore their string argument. No real PDF or image file is ever opened,
            // and whatever path the service hands over, the calls land on the shared mocks.
            _annotationService = new AnnotationService(annotationFactories, x => _gdPicturePdfWrapperMock.Object, y => _gdPictureImagingWrapperMock.Object);
        }

        /// <summary>
        /// Pins that a 500×500 target size makes CreateHaftnotizBitmap ask the factory for a bitmap
        /// with the flag set to true.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CreateHaftnotizBitmap_BitmapRenderedWithHighDpi()
        {
            // Empty control returned by the factory mock. Its identity links the
            // CreateContentControl result to the later CreateBitmap call.
            var haftnotizControl = new ContentControl();

            // PrivateType is needed because CreateHaftnotizBitmap is a private static member.
            var annotationServicePrivate = new PrivateType(typeof(AnnotationService));
            // The 200×200 note is smaller than the 500×500 size passed in, so it fits inside the
            // canvas area.
            var haftnotizItem = new Haftnotiz { Height = 200, Width = 200, ColorString = "#FFFFFF" };
            var canvas = new Canvas();
            // Rotation and dpi are float literals because InvokeStatic picks the overload from the
            // runtime types of the boxed arguments. A double here would fail to find the method.
            var rotation = 0f;
            var dpi = 0f;

            // Argument order must match the private signature: item, two int sizes, factory,
            // canvas, dpi, rotation and a trailing flag. The 500 literals box as int.
            object[] parameters = { haftnotizItem, 500, 500, _haftnotizFactoryMock.Object, canvas, dpi, rotation, false };

            // Accepts any scale value and flag, so this test constrains only the bitmap step and
            // not how the control is created.
            _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                .Returns(haftnotizControl);

            // The bitmap is disposed when the block ends, after all assertions that compare
            // against it have run.
            using (var bitmap = new Bitmap(1, 1))
            {
                // Matching only a literal true means a call with false gets the loose mock's
                // default null. The returned result would then be null and the equality assertion
                // below would fail.
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), true))
                    .Returns(bitmap);

                // The result comes back as object. Reflection boxes the method's return value, but
                // a Bitmap reference passes through unchanged.
                var result = annotationServicePrivate.InvokeStatic("CreateHaftnotizBitmap", parameters);

                // Bitmap does not override Equals, so this passes only when the service returns
                // the very instance the factory produced.
                Assert.AreEqual(bitmap, result);
                // WPF sets ActualHeight and ActualWidth only through layout. Reading 500 here
                // shows the method measured and arranged the canvas to the size it was given.
                Assert.AreEqual(500.0, canvas.ActualHeight);
                Assert.AreEqual(500.0, canvas.ActualWidth);

                // Exactly one content control is requested for one note; a second call would mean
                // the note was rendered twice.
                _haftnotizFactoryMock.Verify(
                    x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()),
                    Times.Once());
                _haftnotizFactoryMock.Verify(
                    x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), true),
                    Times.Once());
            }
        }

        /// <summary>
        /// Mirror of the high-dpi test with a 1000×1000 size. Together the two tests pin 500 to the
        /// true flag and 1000 to the false flag for CreateBitmap.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void CreateHaftnotizBitmap_BitmapRenderedWithNormalDpi()
        {
            var haftnotizControl = new ContentControl();

            var annotationServicePrivate = new PrivateType(typeof(AnnotationService));
            var haftnotizItem = new Haftnotiz { Height = 200, Width = 200, ColorString = "#FFFFFF" };
            var canvas = new Canvas();
            // Float literals again, so InvokeStatic resolves the same private overload as in the
            // high-dpi test.
            var rotation = 0.0f;
            var dpi = 0.0f;

            // Only the two size values differ from the previous test; everything else is
            // identical, so any change in the flag comes from the size alone.
            object[] parameters = { haftnotizItem, 1000, 1000, _haftnotizFactoryMock.Object, canvas, dpi, rotation, false };

            _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                .Returns(haftnotizControl);

            using (var bitmap = new Bitmap(1, 1))
            {
                // Setup for false only. Had the service chosen true for 1000×1000, the mock would
                // return null and the assertion would fail.
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), false))
                    .Returns(bitmap);

                var result = annotationServicePrivate.InvokeStatic("CreateHaftnotizBitmap", parameters);

                Assert.AreEqual(bitmap, result);
                // Layout again sizes the canvas to exactly the values passed in, here 1000.
                Assert.AreEqual(1000.0, canvas.ActualHeight);
                Assert.AreEqual(1000.0, canvas.ActualWidth);

                _haftnotizFactoryMock.Verify(
                    x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()),
                    Times.Once());
                // Confirms the bitmap request carried the false flag exactly once, with the
                // control the factory returned.
                _haftnotizFactoryMock.Verify(
                    x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), false),
                    Times.Once());
            }
        }

        /// <summary>
        /// Checks that one Haftnotiz is rendered and drawn onto the imaging wrapper with
        /// high-quality bicubic interpolation, even when the note is rotated.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void ApplyHaftnotizenToGdPictureImage_DrawGdPictureImageCalled()
        {
            var haftnotizControl = new ContentControl();

            var annotationServicePrivate = new PrivateType(typeof(AnnotationService));
            // A 5-degree rotation and a 5/5 offset make the note non-trivial. Only the call itself
            // and its bitmap and interpolation arguments are checked, not the computed
            // coordinates.
            var haftnotizItem = new Haftnotiz
                                    {
                                        Top = 5,
                                        Left = 5,
                                        Height = 200,
                                        Width = 200,
                                        RotationAngle = 5.0,
                                        ColorString = "#FFFFFF"
                                    };
            var canvas = new Canvas();

            // This private method takes the wrapper first, then the item, two int sizes, factory,
            // canvas and flag; there are no dpi or rotation arguments here.
            object[] parameters =
                {
                    _gdPictureImagingWrapperMock.Object, haftnotizItem, 500, 500, _haftnotizFactoryMock.Object, canvas, false
                };

            _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                .Returns(haftnotizControl);

            using (var bitmap = new Bitmap(1, 1))
            {
                // With the same 500×500 size as the high-dpi test, the bitmap is again expected
                // with the flag set to true.
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), true))
                    .Returns(bitmap);

                // Returning the mock itself means any call made on the value DrawGdPictureImage
                // returns lands on the same mock rather than on null.
                _gdPictureImagingWrapperMock.Setup(
                    x => x.DrawGdPictureImage(
                        It.IsAny<Bitmap>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<InterpolationMode>()))
                    .Returns(_gdPictureImagingWrapperMock.Object);

                // The return value is ignored; the test judges the method only by the calls it
                // made.
                annotationServicePrivate.InvokeStatic("ApplyHaftnotizenToGdPictureImage", parameters);

                _haftnotizFactoryMock.Verify(
                    x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()),
                    Times.Once());
                _haftnotizFactoryMock.Verify(
                    x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), true),
                    Times.Once());
                // The exact bitmap instance proves the rendered note is what gets drawn, and
                // HighQualityBicubic is the only accepted interpolation mode.
                _gdPictureImagingWrapperMock.Verify(
                    x => x.DrawGdPictureImage(
                        bitmap,
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        InterpolationMode.HighQualityBicubic),
                    Times.Once());
            }
        }

        /// <summary>
        /// PDF counterpart of the imaging test: one unrotated note must become one DrawImage call
        /// with the factory's bitmap.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void ApplyHaftnotizenToGdPicturePdf_DrawImageCalled()
        {
            var haftnotizControl = new ContentControl();

            var annotationServicePrivate = new PrivateType(typeof(AnnotationService));
            var haftnotizItem = new Haftnotiz
                                    {
                                        Height = 200,
                                        Width = 200,
                                        Top = 5,
                                        Left = 5,
                                        RotationAngle = 0,
                                        ColorString = "#FFFFFF"
                                    };
            var canvas = new Canvas();

            // Same argument layout as the imaging variant, with the PDF wrapper mock in first
            // position.
            object[] parameters =
                {
                    _gdPicturePdfWrapperMock.Object, haftnotizItem, 500, 500, _haftnotizFactoryMock.Object, canvas, false
                };

            _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                .Returns(haftnotizControl);

            using (var bitmap = new Bitmap(1, 1))
            {
                // The true flag is expected here as well for the 500×500 size.
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), true))
                    .Returns(bitmap);

                // DrawImage takes float position and size values, unlike the int values of the
                // imaging draw call.
                _gdPicturePdfWrapperMock.Setup(
                    x => x.DrawImage(It.IsAny<Bitmap>(), It.IsAny<float>(), It.IsAny<float>(), It.IsAny<float>(), It.IsAny<float>()))
                    .Returns(_gdPicturePdfWrapperMock.Object);

                // Static private method, so the call needs no service instance.
                annotationServicePrivate.InvokeStatic("ApplyHaftnotizenToGdPicturePdf", parameters);

                _haftnotizFactoryMock.Verify(
                    x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()),
                    Times.Once());
                _haftnotizFactoryMock.Verify(
                    x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), true),
                    Times.Once());
                // The four float arguments are left open; only the bitmap identity and the single
                // call are checked.
                _gdPicturePdfWrapperMock.Verify(
                    x => x.DrawImage(
                        bitmap,
                        It.IsAny<float>(),
                        It.IsAny<float>(),
                        It.IsAny<float>(),
                        It.IsAny<float>()),
                    Times.Once());
            }
        }

        /// <summary>
        /// With empty annotation lists the service still selects and measures the PDF page, but
        /// draws nothing.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnPdf_Page4Called_NoAnnotationsAvailable()
        {
            // Page holds 4 here, and the wrapper is expected to receive 5 further down.
            var annotationItem = new AnnotationItem
                                     {
                                         Page = 4,
                                         Haftnotizen = new List<Haftnotiz>(),
                                         Stempel = new List<StempelAnnotation>(),
                                         TextMarker = new List<Textmarker>()
                                     };

            // Same registration as in Setup. A second service instance is needed because private
            // instance methods can only be reached through PrivateObject.
            var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                          {
                                              { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                              { "StempelFactory", _stempelFactoryMock.Object },
                                              { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                          };

            // The lambdas are wrapped in explicit Func delegates because a lambda has no type
            // inside an object array. PrivateObject also needs the concrete types to find the
            // constructor.
            PrivateObject annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                new object[] { annotationFactories, new Func<string, IGdPicturePdfWrapper>(x => _gdPicturePdfWrapperMock.Object), new Func<string, IGdPictureImagingWrapper>(x => _gdPictureImagingWrapperMock.Object) });

            // Wrapper, annotation item and a trailing flag. The service receives the PDF directly
            // rather than creating one through its factory.
            object[] parameters = { _gdPicturePdfWrapperMock.Object, annotationItem, false };
            annotationServicePrivateObject.Invoke("SaveAnnotationsOnPdf", parameters);

            // Page 4 on the item becomes SelectPage(5), so AnnotationItem pages count from zero
            // while the wrapper's count from one.
            _gdPicturePdfWrapperMock.Verify(x => x.SelectPage(5), Times.Once());
            // Width and height are read exactly once each, even with nothing to draw. The loose
            // mock returns defaults for them.
            _gdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Once());
            _gdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Once());
        }

        /// <summary>
        /// Same page mapping as the empty case, plus one note, which must lead to exactly one
        /// DrawImage with the factory bitmap.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnPdf_Page4Called_AnnotationsAvailable()
        {
            // One 200×200 note is the only annotation, so exactly one bitmap and one draw are
            // expected.
            var annotationItem = new AnnotationItem
                                     {
                                         Haftnotizen = new List<Haftnotiz>
                                                           {
                                                               new Haftnotiz { Height = 200, Width = 200, ColorString = "#FFFFFF" }
                                                           },
                                         Stempel = new List<StempelAnnotation>(),
                                         TextMarker = new List<Textmarker>(),
                                         Page = 4
                                     };

            var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                          {
                                              { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                              { "StempelFactory", _stempelFactoryMock.Object },
                                              { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                          };

            PrivateObject annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                new object[] { annotationFactories, new Func<string, IGdPicturePdfWrapper>(x => _gdPicturePdfWrapperMock.Object), new Func<string, IGdPictureImagingWrapper>(x => _gdPictureImagingWrapperMock.Object) });
            object[] parameters = { _gdPicturePdfWrapperMock.Object, annotationItem, false };

            // The control instance ties the CreateContentControl result to the CreateBitmap setup
            // below.
            var haftnotizControl = new ContentControl();

            using (var bitmap = new Bitmap(1, 1))
            {
                _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                    .Returns(haftnotizControl);
                // The flag is left open here, so this test does not depend on which bitmap
                // resolution the PDF path chooses.
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), It.IsAny<bool>()))
                    .Returns(bitmap);

                // The service computes note size and position from the page size. With the loose
                // mock's zero width and height, only call counts are checked.
                annotationServicePrivateObject.Invoke("SaveAnnotationsOnPdf", parameters);

                // The page selection and size reads stay at one call each, whether or not there
                // are annotations.
                _gdPicturePdfWrapperMock.Verify(x => x.SelectPage(5), Times.Once());
                _gdPicturePdfWrapperMock.Verify(x => x.GetPageWidth(), Times.Once());
                _gdPicturePdfWrapperMock.Verify(x => x.GetPageHeight(), Times.Once());
                // One note on the page yields exactly one draw of the returned bitmap.
                _gdPicturePdfWrapperMock.Verify(
                    x => x.DrawImage(
                        bitmap,
                        It.IsAny<float>(),
                        It.IsAny<float>(),
                        It.IsAny<float>(),
                        It.IsAny<float>()),
                    Times.Once());
            }
        }

        /// <summary>
        /// Without SerializedAnnotations the JPEG is still saved, but its dimensions are never
        /// read.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnImage_Jpeg_SerializedAnnotationsIsNull()
        {
            // SerializedAnnotations is left unset, which is the null case named in the test.
            var fileWithAnnotationModel = new FileWithAnnotations { InputFilePath = "testinput.jpg", OutputFilePath = "testoutput.jpg" };

            var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                {
                                    { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                    { "StempelFactory", _stempelFactoryMock.Object },
                                    { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                };

            var annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                new object[] { annotationFactories, new Func<string, IGdPicturePdfWrapper>(x => _gdPicturePdfWrapperMock.Object), new Func<string, IGdPictureImagingWrapper>(x => _gdPictureImagingWrapperMock.Object) });
            // Model, file type and flag. FileType.Jpeg selects the JPEG save branch verified
            // below.
            var parameters = new object[] { fileWithAnnotationModel, FileType.Jpeg, false };

            // The image wrapper comes from the factory lambda, so the input path is never opened.
            annotationServicePrivateObject.Invoke("SaveAnnotationsOnImage", parameters);

            // Zero reads of height and width show that measuring happens only when there are
            // annotations to place.
            _gdPictureImagingWrapperMock.Verify(x => x.GetHeight(), Times.Never());
            _gdPictureImagingWrapperMock.Verify(x => x.GetWidth(), Times.Never());
            // Any path and quality are accepted here; the point is that one JPEG save still
            // happens with nothing drawn.
            _gdPictureImagingWrapperMock.Verify(
                x => x.SaveAsJpeg(It.IsAny<string>(), It.IsAny<int>()),
                Times.Once());
        }

        /// <summary>
        /// Full JPEG path: one annotation item on page 0 is measured, drawn and saved to the output
        /// path.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnImage_Jpeg_SaveAsJpegCalledOnce()
        {
            // The model carries one annotation item with a single note and empty Stempel and
            // TextMarker lists.
            var fileWithAnnotationModel = new FileWithAnnotations
                                              {
                                                  InputFilePath = "testinput.jpg",
                                                  OutputFilePath = "testoutput.jpg",
                                                  SerializedAnnotations = new List<AnnotationItem>
                                                                              {
                                                                                  new AnnotationItem
                                                                                      {
                                                                                          Haftnotizen =
                                                                                              new List<Haftnotiz>
                                                                                                  {
                                                                                                      new Haftnotiz
                                                                                                          {
                                                                                                              Height = 200,
                                                                                                              Width = 200,
                                                                                                              ColorString =
                                                                                                                  "#FFFFFF"
                                                                                                          }
                                                                                                  },
                                                                                          Stempel =
                                                                                              new List<
                                                                                                  StempelAnnotation>(),
                                                                                          TextMarker =
                                                                                              new List<Textmarker>(),
                                                                                          Page = 0
                                                                                      }
                                                                              }
                                              };

            var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                {
                                    { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                    { "StempelFactory", _stempelFactoryMock.Object },
                                    { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                };
            
            var annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                                                   new object[]
                                                       {
                                                           annotationFactories,
                                                           new Func<string, IGdPicturePdfWrapper>(
                                                               x => _gdPicturePdfWrapperMock.Object),
                                                           new Func<string, IGdPictureImagingWrapper>(
                                                               y => _gdPictureImagingWrapperMock.Object)
                                                       });

            // FileType.Jpeg again, this time with annotations, so the drawing steps run before the
            // save.
            var parameters = new object[] { fileWithAnnotationModel, FileType.Jpeg, false };

            // Fixed 500×300 image dimensions that the service reads once each before placing the
            // note.
            _gdPictureImagingWrapperMock.Setup(x => x.GetWidth()).Returns(500);
            _gdPictureImagingWrapperMock.Setup(x => x.GetHeight()).Returns(300);

            var haftnotizControl = new ContentControl();

            using (var bitmap = new Bitmap(1, 1))
            {
                _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                    .Returns(haftnotizControl);
                // Any flag is accepted, so the resolution choice is not part of what the image
                // save tests check.
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), It.IsAny<bool>()))
                    .Returns(bitmap);

                // Runs the full load, draw and save sequence against the shared imaging wrapper
                // mock.
                annotationServicePrivateObject.Invoke("SaveAnnotationsOnImage", parameters);

                // Height and width are each read once for the single page.
                _gdPictureImagingWrapperMock.Verify(x => x.GetHeight(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(x => x.GetWidth(), Times.Once());
                // The note's bitmap is drawn once with high-quality bicubic interpolation.
                _gdPictureImagingWrapperMock.Verify(
                    x => x.DrawGdPictureImage(
                        bitmap,
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        InterpolationMode.HighQualityBicubic),
                    Times.Once());
                // The save must target the model's OutputFilePath exactly; the JPEG quality value
                // is left open.
                _gdPictureImagingWrapperMock.Verify(
                    x => x.SaveAsJpeg("testoutput.jpg", It.IsAny<int>()),
                    Times.Once());
            }
        }

        /// <summary>
        /// BMP variant of the JPEG test: same model shape, with the expected save call switched to
        /// SaveAsBmp.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnImage_Bmp_SaveAsBmpCalledOnce()
        {
            var fileWithAnnotationModel = new FileWithAnnotations
                                              {
                                                  InputFilePath = "testinput.bmp",
                                                  OutputFilePath = "testoutput.bmp",
                                                  SerializedAnnotations = new List<AnnotationItem>
                                                                              {
                                                                                  new AnnotationItem
                                                                                      {
                                                                                          Haftnotizen =
                                                                                              new List<Haftnotiz>
                                                                                                  {
                                                                                                      new Haftnotiz
                                                                                                          {
                                                                                                              Height = 200,
                                                                                                              Width = 200,
                                                                                                              ColorString =
                                                                                                                  "#FFFFFF"
                                                                                                          }
                                                                                                  },
                                                                                          Stempel =
                                                                                              new List<
                                                                                                  StempelAnnotation>(),
                                                                                          TextMarker =
                                                                                              new List<Textmarker>(),
                                                                                          Page = 0
                                                                                      }
                                                                              }
                                              };

           var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                {
                                    { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                    { "StempelFactory", _stempelFactoryMock.Object },
                                    { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                };

            var annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                                                   new object[]
                                                       {
                                                           annotationFactories,
                                                           new Func<string, IGdPicturePdfWrapper>(
                                                               x => _gdPicturePdfWrapperMock.Object),
                                                           new Func<string, IGdPictureImagingWrapper>(
                                                               y => _gdPictureImagingWrapperMock.Object)
                                                       });
            // FileType.Bmp must route the save to SaveAsBmp rather than any other format.
            var parameters = new object[] { fileWithAnnotationModel, FileType.Bmp, false };
            
            // Same 500×300 dimensions as the JPEG test, so only the format differs.
            _gdPictureImagingWrapperMock.Setup(x => x.GetWidth()).Returns(500);
            _gdPictureImagingWrapperMock.Setup(x => x.GetHeight()).Returns(300);

            var haftnotizControl = new ContentControl();

            using (var bitmap = new Bitmap(1, 1))
            {
                _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                    .Returns(haftnotizControl);
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), It.IsAny<bool>()))
                    .Returns(bitmap);

                // Same flow as the JPEG case up to the format-specific save.
                annotationServicePrivateObject.Invoke("SaveAnnotationsOnImage", parameters);

                _gdPictureImagingWrapperMock.Verify(x => x.GetHeight(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(x => x.GetWidth(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(
                    x => x.DrawGdPictureImage(
                        bitmap,
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        InterpolationMode.HighQualityBicubic),
                    Times.Once());
                // SaveAsBmp takes only the path, here the model's output path.
                _gdPictureImagingWrapperMock.Verify(x => x.SaveAsBmp("testoutput.bmp"), Times.Once());
            }
            
        }

        /// <summary>
        /// GIF variant: same model and draw checks, with the save routed to SaveAsGif.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnImage_Gif_SaveAsGifCalledOnce()
        {
            var fileWithAnnotationModel = new FileWithAnnotations
                                              {
                                                  InputFilePath = "testinput.gif",
                                                  OutputFilePath = "testoutput.gif",
                                                  SerializedAnnotations = new List<AnnotationItem>
                                                                              {
                                                                                  new AnnotationItem
                                                                                      {
                                                                                          Haftnotizen =
                                                                                              new List<Haftnotiz>
                                                                                                  {
                                                                                                      new Haftnotiz
                                                                                                          {
                                                                                                              Height = 200,
                                                                                                              Width = 200,
                                                                                                              ColorString =
                                                                                                                  "#FFFFFF"
                                                                                                          }
                                                                                                  },
                                                                                          Stempel =
                                                                                              new List<
                                                                                                  StempelAnnotation>(),
                                                                                          TextMarker =
                                                                                              new List<Textmarker>(),
                                                                                          Page = 0
                                                                                      }
                                                                              }
                                              };

           var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                {
                                    { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                    { "StempelFactory", _stempelFactoryMock.Object },
                                    { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                };

            var annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                                                   new object[]
                                                       {
                                                           annotationFactories,
                                                           new Func<string, IGdPicturePdfWrapper>(
                                                               x => _gdPicturePdfWrapperMock.Object),
                                                           new Func<string, IGdPictureImagingWrapper>(
                                                               y => _gdPictureImagingWrapperMock.Object)
                                                       });
            // FileType.Gif selects the GIF save branch.
            var parameters = new object[] { fileWithAnnotationModel, FileType.Gif, false };

            _gdPictureImagingWrapperMock.Setup(x => x.GetWidth()).Returns(500);
            _gdPictureImagingWrapperMock.Setup(x => x.GetHeight()).Returns(300);

            var haftnotizControl = new ContentControl();

            using (var bitmap = new Bitmap(1, 1))
            {
                _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                    .Returns(haftnotizControl);
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), It.IsAny<bool>()))
                    .Returns(bitmap);

                // The draw checks below match the other image formats exactly.
                annotationServicePrivateObject.Invoke("SaveAnnotationsOnImage", parameters);

                _gdPictureImagingWrapperMock.Verify(x => x.GetHeight(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(x => x.GetWidth(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(
                    x => x.DrawGdPictureImage(
                        bitmap,
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        InterpolationMode.HighQualityBicubic),
                    Times.Once());
                // The output path must reach SaveAsGif unchanged, and only once.
                _gdPictureImagingWrapperMock.Verify(x => x.SaveAsGif("testoutput.gif"), Times.Once());
            }
        }

        /// <summary>
        /// PNG variant: same model and draw checks, with the save routed to SaveAsPng.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnImage_Png_SaveAsPngCalledOnce()
        {
            var fileWithAnnotationModel = new FileWithAnnotations
                                              {
                                                  InputFilePath = "testinput.png",
                                                  OutputFilePath = "testoutput.png",
                                                  SerializedAnnotations = new List<AnnotationItem>
                                                                              {
                                                                                  new AnnotationItem
                                                                                      {
                                                                                          Haftnotizen =
                                                                                              new List<Haftnotiz>
                                                                                                  {
                                                                                                      new Haftnotiz
                                                                                                          {
                                                                                                              Height = 200,
                                                                                                              Width = 200,
                                                                                                              ColorString =
                                                                                                                  "#FFFFFF"
                                                                                                          }
                                                                                                  },
                                                                                          Stempel =
                                                                                              new List<
                                                                                                  StempelAnnotation>(),
                                                                                          TextMarker =
                                                                                              new List<Textmarker>(),
                                                                                          Page = 0
                                                                                      }
                                                                              }
                                              };

           var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                {
                                    { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                    { "StempelFactory", _stempelFactoryMock.Object },
                                    { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                };

            var annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                                                   new object[]
                                                       {
                                                           annotationFactories,
                                                           new Func<string, IGdPicturePdfWrapper>(
                                                               x => _gdPicturePdfWrapperMock.Object),
                                                           new Func<string, IGdPictureImagingWrapper>(
                                                               y => _gdPictureImagingWrapperMock.Object)
                                                       });
            // FileType.Png selects the PNG save branch.
            var parameters = new object[] { fileWithAnnotationModel, FileType.Png, false };
            
            _gdPictureImagingWrapperMock.Setup(x => x.GetWidth()).Returns(500);
            _gdPictureImagingWrapperMock.Setup(x => x.GetHeight()).Returns(300);

            var haftnotizControl = new ContentControl();

            using (var bitmap = new Bitmap(1, 1))
            {
                _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                    .Returns(haftnotizControl);
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), It.IsAny<bool>()))
                    .Returns(bitmap);

                // Same flow as the other image formats up to the save.
                annotationServicePrivateObject.Invoke("SaveAnnotationsOnImage", parameters);

                _gdPictureImagingWrapperMock.Verify(x => x.GetHeight(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(x => x.GetWidth(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(
                    x => x.DrawGdPictureImage(
                        bitmap,
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        InterpolationMode.HighQualityBicubic),
                    Times.Once());
                // The output path must reach SaveAsPng unchanged, and only once.
                _gdPictureImagingWrapperMock.Verify(x => x.SaveAsPng("testoutput.png"), Times.Once());
            }
        }

        /// <summary>
        /// Checks one TIFF page: the item's page is selected, measured and drawn on. No save call
        /// is verified here.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void SaveAnnotationsOnTiff()
        {
            // Page 0 on the item, expected to arrive as SelectPage(1) on the wrapper.
            var annotationItem = new AnnotationItem
                                     {
                                         Haftnotizen = new List<Haftnotiz>
                                                           {
                                                               new Haftnotiz { Height = 200, Width = 200, ColorString = "#FFFFFF" }
                                                           },
                                         Stempel = new List<StempelAnnotation>(),
                                         TextMarker = new List<Textmarker>(),
                                         Page = 0
                                     };

            var annotationFactories = new Dictionary<string, IAnnotationFactory>
                                {
                                    { "HaftnotizFactory", _haftnotizFactoryMock.Object },
                                    { "StempelFactory", _stempelFactoryMock.Object },
                                    { "TextmarkerFactory", _textmarkerFactoryMock.Object }
                                };

            var annotationServicePrivateObject = new PrivateObject(
                typeof(AnnotationService),
                                                   new object[]
                                                       {
                                                           annotationFactories,
                                                           new Func<string, IGdPicturePdfWrapper>(
                                                               x => _gdPicturePdfWrapperMock.Object),
                                                           new Func<string, IGdPictureImagingWrapper>(
                                                               x => _gdPictureImagingWrapperMock.Object)
                                                       });
            // The imaging wrapper is passed in directly, as with the PDF method, instead of being
            // created from a path.
            var parameters = new object[] { _gdPictureImagingWrapperMock.Object, annotationItem, false };
            
            // 500×300 page dimensions for the selected TIFF page.
            _gdPictureImagingWrapperMock.Setup(x => x.GetWidth()).Returns(500);
            _gdPictureImagingWrapperMock.Setup(x => x.GetHeight()).Returns(300);

            var haftnotizControl = new ContentControl();

            using (var bitmap = new Bitmap(1, 1))
            {
                _haftnotizFactoryMock.Setup(x => x.CreateContentControl(It.IsAny<IAnnotation>(), It.IsAny<double>(), It.IsAny<bool>()))
                    .Returns(haftnotizControl);
                _haftnotizFactoryMock.Setup(x => x.CreateBitmap(haftnotizControl, It.IsAny<Rect>(), It.IsAny<bool>()))
                    .Returns(bitmap);

                // Private instance method, reached through the PrivateObject built above.
                annotationServicePrivateObject.Invoke("SaveAnnotationsOnTiff", parameters);

                // Page 0 becomes SelectPage(1), the same zero-to-one shift as the PDF path (4 to
                // 5).
                _gdPictureImagingWrapperMock.Verify(x => x.SelectPage(1), Times.Once());
                // The size of the selected page is read exactly once for placing the note.
                _gdPictureImagingWrapperMock.Verify(x => x.GetHeight(), Times.Once());
                _gdPictureImagingWrapperMock.Verify(x => x.GetWidth(), Times.Once());
                // One note on the page yields one draw of the factory bitmap with bicubic
                // interpolation.
                _gdPictureImagingWrapperMock.Verify(
                    x => x.DrawGdPictureImage(
                        bitmap,
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        It.IsAny<int>(),
                        InterpolationMode.HighQualityBicubic),
                    Times.Once());
            }
        }

        /// <summary>
        /// Loads a real XML file through the public interface and expects exactly one file entry.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Deserialize_FilesWithAnnotationsNotNull()
        {
            // The relative path resolves against the test run's working directory, so the TestData
            // folder must sit beside the test binaries.
            const string filepath = ".\\TestData\\TestAnnotations.xml";

            var filesWithAnnotation = _annotationService.Deserialize(filepath);

            Assert.IsNotNull(filesWithAnnotation);
            // The sample file must describe exactly one annotated file; changing the test data
            // changes this count.
            Assert.AreEqual(1, filesWithAnnotation.Count);
        }

        /// <summary>
        /// ExpectedException without AllowDerivedTypes passes only for exactly
        /// InvalidOperationException, not a subclass of it.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(InvalidOperationException))]
        public void Deserialize_CorruptXmlFile_NotMatchingXsd()
        {
            // File under the same TestData folder whose content the service must reject.
            const string filepath = ".\\TestData\\CorruptXmlFile.xml";

            // The test passes only if this call throws; reaching the end of the method fails it.
            _annotationService.Deserialize(filepath);
        }
    }
}
