// Stand-in for the DevExpress WinForms image collections (DevExpress.Utils.ImageCollection,
// SharedImageCollection, ImageCollectionStreamer) and the vendor image gallery
// (DevExpress.Images.ImageResourceCache). A designer's resx holds an ImageCollectionStreamer: a
// serialisable list of PNG images; the collection reads its images from it. A resx entry is
// written by ResXResourceWriter.AddResource(name, ImageCollectionStreamer.FromImages(images)) as
//   <data name="x.ImageStream" type="DevExpress.Utils.ImageCollectionStreamer, DevExpress"
//         mimetype="application/x-microsoft.net.object.bytearray.base64"><value>...</value></data>
// where the bytes are an int32 count, then per image an int32 length and the PNG bytes. resgen
// must be able to load this assembly to convert the entry (MONO_PATH pointing at it).
namespace DevExpress.Utils
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// The serialised images of an image collection. In a resx it is stored either as a
    /// binary-serialised object or as a byte array (mimetype bytearray.base64) that
    /// <see cref="ImageCollectionStreamerConverter"/> reads: a 4-byte count followed by, for each
    /// image, a 4-byte length and the PNG bytes.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ImageCollectionStreamerConverter))]
    public sealed class ImageCollectionStreamer : ISerializable
    {
        private readonly List<Image> images = new List<Image>();

        public ImageCollectionStreamer()
        {
        }

        public ImageCollectionStreamer(ImageCollection collection)
        {
            if (collection != null)
                foreach (Image image in collection.Images) images.Add(image);
        }

        private ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            images.AddRange(ReadImages((byte[])info.GetValue("Data", typeof(byte[]))));
        }

        public IList<Image> Images { get { return images; } }

        public static ImageCollectionStreamer FromImages(IEnumerable<Image> source)
        {
            var streamer = new ImageCollectionStreamer();
            streamer.images.AddRange(source);
            return streamer;
        }

        public static ImageCollectionStreamer FromBytes(byte[] data)
        {
            var streamer = new ImageCollectionStreamer();
            streamer.images.AddRange(ReadImages(data));
            return streamer;
        }

        public byte[] ToBytes()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(images.Count);
                foreach (Image image in images)
                {
                    using (var png = new MemoryStream())
                    {
                        image.Save(png, ImageFormat.Png);
                        byte[] bytes = png.ToArray();
                        writer.Write(bytes.Length);
                        writer.Write(bytes);
                    }
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Data", ToBytes());
        }

        private static IEnumerable<Image> ReadImages(byte[] data)
        {
            var result = new List<Image>();
            if (data == null || data.Length < 4) return result;
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int length = reader.ReadInt32();
                    byte[] bytes = reader.ReadBytes(length);
                    // The bitmap is copied so that it does not depend on the stream staying open.
                    using (var source = Image.FromStream(new MemoryStream(bytes)))
                        result.Add(new Bitmap(source));
                }
            }
            return result;
        }
    }

    /// <summary>Reads an <see cref="ImageCollectionStreamer"/> from the bytes that a resx holds.</summary>
    public class ImageCollectionStreamerConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(byte[]) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var bytes = value as byte[];
            if (bytes != null) return ImageCollectionStreamer.FromBytes(bytes);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var streamer = value as ImageCollectionStreamer;
            if (streamer != null && destinationType == typeof(byte[])) return streamer.ToBytes();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>The images of an image collection, by index or by key.</summary>
    public class ImageCollectionImages : IEnumerable<Image>, IEnumerable
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        public int Count { get { return images.Count; } }

        public Image this[int index]
        {
            get { return index >= 0 && index < images.Count ? images[index] : null; }
        }

        public Image this[string key]
        {
            get
            {
                int index = keys.IndexOf(key);
                return index >= 0 ? images[index] : null;
            }
        }

        public IList<string> Keys { get { return keys; } }

        public int Add(Image image)
        {
            images.Add(image);
            keys.Add(string.Empty);
            return images.Count - 1;
        }

        public void AddRange(Image[] range)
        {
            foreach (Image image in range) Add(image);
        }

        public void Insert(int index, Image image, string key)
        {
            index = Math.Max(0, Math.Min(index, images.Count));
            images.Insert(index, image);
            keys.Insert(index, key ?? string.Empty);
        }

        public void RemoveAt(int index)
        {
            images.RemoveAt(index);
            keys.RemoveAt(index);
        }

        public void Clear()
        {
            images.Clear();
            keys.Clear();
        }

        /// <summary>Names the image at the index; an index past the images is ignored.</summary>
        public void SetKeyName(int index, string name)
        {
            if (index >= 0 && index < keys.Count) keys[index] = name ?? string.Empty;
        }

        public int IndexOf(Image image)
        {
            return images.IndexOf(image);
        }

        public IEnumerator<Image> GetEnumerator()
        {
            return images.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A list of images shared by bars, ribbons and editors that refer to them by index.</summary>
    [ToolboxItem(true)]
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageCollectionImages images = new ImageCollectionImages();

        public ImageCollection()
        {
            ImageSize = new Size(16, 16);
        }

        public ImageCollection(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public event EventHandler Changed;

        public ImageCollectionImages Images { get { return images; } }

        public Size ImageSize { get; set; }

        public System.Windows.Forms.ColorDepth ColorDepth { get; set; }

        public Color TransparentColor { get; set; }

        /// <summary>Replaces the images with the ones that a designer's resx holds.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set
            {
                images.Clear();
                if (value != null)
                    foreach (Image image in value.Images) images.Add(image);
                OnChanged();
            }
        }

        /// <summary>Puts an image from the gallery at the index under the name.</summary>
        public void InsertGalleryImage(string name, string resourceName, Image image, int index)
        {
            images.Insert(index, image ?? DevExpress.Images.ImageResourceCache.Default.GetImage(resourceName), name);
            OnChanged();
        }

        public void Clear()
        {
            images.Clear();
            OnChanged();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnChanged();
        }

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The image at the index of an ImageCollection, SharedImageCollection or ImageList.</summary>
        public static Image GetImageListImage(object imageList, int index)
        {
            if (index < 0 || imageList == null) return null;
            var collection = imageList as ImageCollection;
            if (collection == null && imageList is SharedImageCollection)
                collection = ((SharedImageCollection)imageList).ImageSource;
            if (collection != null) return collection.Images[index];
            var list = imageList as System.Windows.Forms.ImageList;
            if (list != null && index < list.Images.Count) return list.Images[index];
            return null;
        }
    }

    /// <summary>An image collection kept once per application and reached from several forms.</summary>
    [ToolboxItem(true)]
    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection()
        {
            ImageSource = new ImageCollection();
        }

        public SharedImageCollection(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public ImageCollection ImageSource { get; private set; }

        public System.Windows.Forms.Control ParentControl { get; set; }

        public Size ImageSize
        {
            get { return ImageSource.ImageSize; }
            set { ImageSource.ImageSize = value; }
        }

        public ImageCollectionImages Images { get { return ImageSource.Images; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Images
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The vendor's image gallery is not shipped: each path gets a blank image of the size that its
    /// name gives ("_16", "_32"; 16 pixels otherwise), the same instance for the same path.
    /// </summary>
    public class ImageResourceCache
    {
        private static readonly ImageResourceCache DefaultCache = new ImageResourceCache();
        private readonly Dictionary<string, Image> cache = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

        public static ImageResourceCache Default { get { return DefaultCache; } }

        public Image GetImage(string path)
        {
            Image image;
            if (path == null) return null;
            if (!cache.TryGetValue(path, out image))
            {
                var match = Regex.Match(path, @"_(\d+)x?\d*\.\w+$");
                int size = match.Success ? int.Parse(match.Groups[1].Value) : 16;
                size = Math.Max(1, Math.Min(size, 256));
                image = new Bitmap(size, size);
                cache[path] = image;
            }
            return image;
        }

        public string[] GetAllResourceKeys()
        {
            return new List<string>(cache.Keys).ToArray();
        }
    }
}
