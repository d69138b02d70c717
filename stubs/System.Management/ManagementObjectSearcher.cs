// Stand-in for the System.Management package (WMI), which exists only on Windows and throws in its
// constructor elsewhere. Built in its place off Windows, it holds only the members that
// Setting/ServerController and the Server view call, and answers the three WMI classes they query
// (Win32_Processor, Win32_MemoryDevice, Win32_DiskDrive) from this machine's /proc and /sys.
using System.Collections;

namespace System.Management;

public class ManagementObjectSearcher
{
    private readonly string _className;

    public ManagementObjectSearcher(string queryString)
    {
        // The class name is the query's last word, unlike System.Management, which parses the
        // whole WQL query, so any text after the class name is taken as the class here.
        _className = queryString.Split(' ', StringSplitOptions.RemoveEmptyEntries).Last();
    }

    public ManagementObjectCollection Get()
    {
        return new ManagementObjectCollection(_className switch
        {
            "Win32_Processor" => Processors(),
            "Win32_MemoryDevice" => MemoryDevices(),
            "Win32_DiskDrive" => DiskDrives(),
            _ => throw new ManagementException("Invalid class " + _className)
        });
    }

    private static List<ManagementObject> Processors()
    {
        // /proc/cpuinfo holds one block per logical processor; WMI gives one object per socket.
        var blocks = File.ReadAllText("/proc/cpuinfo").Split("\n\n", StringSplitOptions.RemoveEmptyEntries)
            .Select(block => block.Split('\n').Where(l => l.Contains(':'))
                .GroupBy(l => l[..l.IndexOf(':')].Trim())
                .ToDictionary(g => g.Key, g => g.First()[(g.First().IndexOf(':') + 1)..].Trim()))
            .ToList();
        return blocks.GroupBy(b => b.GetValueOrDefault("physical id", "0")).Select(socket =>
        {
            var first = socket.First();
            // MaxClockSpeed is the first processor's current cpu MHz, unlike WMI, where it gives
            // the processor's maximum speed.
            return new ManagementObject(new Dictionary<string, object>
            {
                ["DeviceID"] = "CPU" + socket.Key,
                ["Name"] = first.GetValueOrDefault("model name", first.GetValueOrDefault("Processor", "")),
                ["Manufacturer"] = first.GetValueOrDefault("vendor_id", ""),
                ["NumberOfCores"] = uint.Parse(first.GetValueOrDefault("cpu cores", socket.Count().ToString())),
                ["NumberOfLogicalProcessors"] = (uint)socket.Count(),
                ["MaxClockSpeed"] = (uint)double.Parse(first.GetValueOrDefault("cpu MHz", "0"), System.Globalization.CultureInfo.InvariantCulture),
            });
        }).ToList();
    }

    private static List<ManagementObject> MemoryDevices()
    {
        var line = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
        var totalKb = ulong.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]);
        // Gives a single device spanning all of MemTotal, unlike WMI, which lists each memory
        // device.
        return new List<ManagementObject>
        {
            new(new Dictionary<string, object>
            {
                ["DeviceID"] = "Memory Device 0",
                ["Name"] = "Memory Device",
                ["StartingAddress"] = 0UL,
                ["EndingAddress"] = totalKb - 1,
            })
        };
    }

    private static List<ManagementObject> DiskDrives()
    {
        // Whole disks have a device link under /sys/block; loop and ram devices have none.
        return new DirectoryInfo("/sys/block").GetDirectories()
            .Where(d => Directory.Exists(Path.Combine(d.FullName, "device")))
            .Select(d => new ManagementObject(new Dictionary<string, object>
            {
                ["DeviceID"] = "/dev/" + d.Name,
                ["Model"] = ReadOrEmpty(Path.Combine(d.FullName, "device", "model")),
                ["Size"] = ulong.Parse(File.ReadAllText(Path.Combine(d.FullName, "size")).Trim()) * 512,
                ["MediaType"] = ReadOrEmpty(Path.Combine(d.FullName, "queue", "rotational")) == "0" ? "SSD" : "Fixed hard disk media",
            }))
            .ToList();
    }

    private static string ReadOrEmpty(string path) => File.Exists(path) ? File.ReadAllText(path).Trim() : "";
}

public class ManagementObjectCollection(List<ManagementObject> objects) : IEnumerable
{
    public int Count => objects.Count;

    public IEnumerator GetEnumerator() => objects.GetEnumerator();
}

public class ManagementObject(Dictionary<string, object> properties)
{
    public object this[string propertyName] =>
        properties.TryGetValue(propertyName, out var value) ? value : throw new ManagementException("Not found");
}

public class ManagementException(string message) : Exception(message);
