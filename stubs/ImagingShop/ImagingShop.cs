// Stand-in for the ImagingShop stitching SDK (commercial, not served): only the members that
// AnGdalNet's two forms call. The SDK's licence check always refuses here, and every job checks
// it before it starts, so a job ends with its refusal; no stitching engine is rebuilt.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ImagingShop.Licensing
{
    public static class LicensingInfo
    {
        /// <summary>The SDK's own licence check: no licence is installed, so it always refuses.</summary>
        public static bool CheckLicense(out string error)
        {
            error = "ImagingShop: no valid licence found. Stitching is not available.";
            return false;
        }
    }
}

namespace ImagingShop.Core.Jobs
{
    public enum JobStatus
    {
        Finished = 0,
        Completed = Finished,
        Failed = 1,
        Cancelled = 2
    }

    public class JobStatusInfo
    {
        public JobStatusInfo(JobStatus status, double progressPercentage, string message, Exception exception)
        {
            Status = status;
            ProgressPercentage = progressPercentage;
            Message = message;
            Exception = exception;
        }

        public JobStatus Status { get; private set; }
        public double ProgressPercentage { get; private set; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }
    }

    public delegate void JobStatusEventHandler(Job sender, JobStatusInfo statusInfo);

    public abstract class Job : IDisposable
    {
        public event JobStatusEventHandler StatusChanged;
        public event JobStatusEventHandler Finished;

        /// <summary>
        /// Every job checks the licence before it starts; the stand-in has no engine behind it, so
        /// the job ends there with the refusal as its message.
        /// </summary>
        protected JobStatusInfo CheckLicense()
        {
            string error;
            ImagingShop.Licensing.LicensingInfo.CheckLicense(out error);
            JobStatusInfo cInfo = new JobStatusInfo(JobStatus.Failed, 0, error, null);
            StatusChanged?.Invoke(this, cInfo);
            return cInfo;
        }

        protected void OnFinished(JobStatusInfo cInfo)
        {
            Finished?.Invoke(this, cInfo);
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace ImagingShop.Base
{
    public struct FloatingPoint
    {
        public static readonly FloatingPoint Zero = new FloatingPoint();
        public double X;
        public double Y;
    }

    public struct IntegerBounds
    {
        public static readonly IntegerBounds Zero = new IntegerBounds();
        public int Left, Top, Right, Bottom;
    }
}

namespace ImagingShop.Base.ColorManagement
{
    public struct Color
    {
        public byte R, G, B;

        public static Color FromRgb(byte r, byte g, byte b)
        {
            return new Color { R = r, G = g, B = b };
        }
    }
}

namespace ImagingShop.Base.Imaging.Interpolation
{
    public enum InterpolationType { NearestNeighbor, Bilinear, Bicubic }
}

namespace ImagingShop.Base.Pictures
{
    /// <summary>A picture produced by a finished job; none is produced without a licence.</summary>
    public class SpatialPicture : IDisposable
    {
        private readonly System.Drawing.Bitmap m_cBitmap;

        public SpatialPicture(System.Drawing.Bitmap cBitmap)
        {
            m_cBitmap = cBitmap;
        }

        public SpatialPicture ToRepresentativePicture(object cOptions)
        {
            return new SpatialPicture(new System.Drawing.Bitmap(m_cBitmap));
        }

        public System.Drawing.Bitmap ToBitmap()
        {
            return new System.Drawing.Bitmap(m_cBitmap);
        }

        public System.Windows.Media.Imaging.BitmapSource ToBitmapSource()
        {
            throw new NotSupportedException("ImagingShop stand-in: no WPF imaging here.");
        }

        public void Dispose()
        {
            m_cBitmap.Dispose();
        }
    }
}

namespace ImagingShop.Stitching
{
    using ImagingShop.Base;
    using ImagingShop.Base.Pictures;
    using ImagingShop.Core.Jobs;

    public enum LensDistortionType { None, Radial }
    public enum TransformType { Affine, Homography }
    public enum BlenderType { Multiband, AverageEnvelope }
    public enum MaskMakerType { GraphCut }
    public enum RecognizerType { Harris, Sift }
    public enum PhotometricModelEstimation { None, IlluminationCorrection }
    public enum SizeRoundingMode { Down, Up }

    [Flags]
    public enum StitchingPhases
    {
        Recognition = 1, Calibration = 2, Mosaicing = 4, Composition = 8, Rendering = 16,
        All = Recognition | Calibration | Mosaicing | Composition | Rendering
    }

    public class CameraMatrixInfo
    {
        public CameraMatrixInfo(FloatingPoint cFocal) { Focal = cFocal; }
        public FloatingPoint Focal { get; private set; }
    }

    public class TransformInfo
    {
        public TransformInfo(TransformType eType) { Type = eType; }
        public TransformType Type { get; private set; }
    }

    public class FeatureMosaicOptions
    {
        public CameraMatrixInfo SourceCameraMatrixInfo { get; set; }
        public LensDistortionType SourceLensDistortionType { get; set; }
        public TransformInfo TransformInfo { get; set; }
    }

    /// <summary>The pictures of a mosaic, by file name.</summary>
    public class PictureProvider
    {
        public PictureProvider(IEnumerable<string> cFiles) { Files = new List<string>(cFiles); }
        public List<string> Files { get; private set; }
    }

    public class PathNode
    {
        public PathNode(int nKey) { Key = nKey; }
        public int Key { get; private set; }
    }

    public class CanvasMeasurement { }

    public class CanvasSize
    {
        public CanvasSize(double dScale, SizeRoundingMode eMode) { Scale = dScale; RoundingMode = eMode; }
        public double Scale { get; private set; }
        public SizeRoundingMode RoundingMode { get; private set; }
    }

    public class Canvas
    {
        public static CanvasMeasurement Measure(Mosaic cMosaic) { return new CanvasMeasurement(); }
        public static Canvas Create(Mosaic cMosaic, CanvasMeasurement cMeasurement, CanvasSize cSize) { return new Canvas(); }
    }

    /// <summary>Pictures, their transforms and the path; filled only by a licensed job.</summary>
    public class Mosaic
    {
        public Mosaic(FeatureMosaicOptions cOptions, PictureProvider cProvider)
        {
            Options = cOptions;
            Provider = cProvider;
            Path = new List<PathNode>();
            Transforms = new Dictionary<int, object>();
        }

        public FeatureMosaicOptions Options { get; private set; }
        public PictureProvider Provider { get; private set; }
        public List<PathNode> Path { get; private set; }
        public Dictionary<int, object> Transforms { get; private set; }
        public Canvas Canvas { get; private set; }

        public void SetCanvas(Canvas cCanvas) { Canvas = cCanvas; }
        public void SetPath(PathNode[] cPath) { Path = new List<PathNode>(cPath); }
    }

    public class FeatureDetectorData { }

    public class HarrisFeatureDetectorData : FeatureDetectorData
    {
        public int MaximumPyramidLevels { get; set; }
        public int MinimumPyramidSize { get; set; }
    }

    public class NearNeighborSearchData { public bool SeparateLevels { get; set; } }
    public class CorrespondenceFilterData { public double DistanceThreshold { get; set; } }

    public class RecognizerData
    {
        public bool CheckCorrespondences { get; set; }
        public NearNeighborSearchData NearNeighborSearchData { get; } = new NearNeighborSearchData();
        public CorrespondenceFilterData CorrespondenceFilterData { get; } = new CorrespondenceFilterData();
    }

    public class ImageCalibratorData { public PhotometricModelEstimation ModelEstimation { get; set; } }

    public class RendererData
    {
        public ImagingShop.Base.ColorManagement.Color BackgroundColor { get; set; }
        public BlenderType BlenderType { get; set; }
        public MaskMakerType MaskMakerType { get; set; }
        public ImagingShop.Base.Imaging.Interpolation.InterpolationType InterpolationType { get; set; }
    }

    public class FeatureStitchingJobData
    {
        public RecognizerType RecognizerType { get; set; }
        public FeatureDetectorData FeatureDetectorData { get; } = new HarrisFeatureDetectorData();
        public RecognizerData RecognizerData { get; } = new RecognizerData();
        public ImageCalibratorData ImageCalibratorData { get; } = new ImageCalibratorData();
        public RendererData RendererData { get; } = new RendererData();
    }

    public class FeatureStitchingJob : Job
    {
        public FeatureStitchingJob(Mosaic cMosaic) { Mosaic = cMosaic; }

        public Mosaic Mosaic { get; private set; }
        public StitchingPhases Phases { get; set; }
        /// <summary>The stitched picture; null until a licensed job finishes.</summary>
        public SpatialPicture OutputPicture { get; private set; }

        /// <summary>Runs the job on the calling thread; without a licence it ends refused.</summary>
        public JobStatusInfo Start(FeatureStitchingJobData cData)
        {
            return CheckLicense();
        }

        /// <summary>Runs the job in the background and raises Finished from there.</summary>
        public void StartAsync(FeatureStitchingJobData cData)
        {
            Task.Run(() => OnFinished(Start(cData)));
        }
    }

    public class RendererCanvasData
    {
        public SpatialPicture PictureCanvas { get; internal set; }
    }

    public class Renderer : Job
    {
        public static Renderer Create(Mosaic cMosaic) { return new Renderer { Mosaic = cMosaic }; }

        public Mosaic Mosaic { get; private set; }
        public RendererCanvasData CanvasData { get; } = new RendererCanvasData();

        public JobStatusInfo Start(RendererData cData)
        {
            return CheckLicense();
        }
    }
}
