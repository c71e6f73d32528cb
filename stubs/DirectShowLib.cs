// Stand-in for DirectShowLib, with the members the program names: the compressor category lists
// the DirectShow stand-in's Motion JPEG compressor, whose moniker binds to a plain filter object.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using AForge.Video.DirectShow;

namespace DirectShowLib
{
    [Guid("56a86895-0ad4-11ce-b03a-0020af0ba770")]
    public interface IBaseFilter
    {
    }

    public static class FilterCategory
    {
        public static readonly Guid VideoCompressorCategory = StandInDevices.VideoCompressorCategory;
    }

    public class DsDevice
    {
        private DsDevice(FilterInfo info)
        {
            Name = info.Name;
            Mon = new DsMoniker();
        }

        public string Name { get; private set; }

        public DsMoniker Mon { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            return new FilterInfoCollection(category).Select(info => new DsDevice(info)).ToArray();
        }
    }

    public class DsMoniker
    {
        public void BindToObject(object bindContext, object moniker, ref Guid riid, out object obj)
        {
            obj = riid == typeof(IBaseFilter).GUID ? new StandInFilter() : null;
        }

        private class StandInFilter : IBaseFilter
        {
        }
    }
}
