/*
 * Reads a JSON file into one object of type Obj and hands it to a subclass. ProcessInner opens the
 * file, requires a first token, asks IsValidJsonFile, deserializes with a default serializer and
 * returns what OnValue returns. Any exception is passed to Track and gives false.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Core.DataSyn.Download.Processor
{
    public abstract class JsonProcessor<Obj> : Processor
    {
        internal abstract bool IsValidJsonFile(string sourcePath);
        internal abstract bool OnValue(Obj result);

        internal override bool ProcessInner(string sourcePath)
        {
            try
            {
                using (var reader = new JsonTextReader(new StreamReader(File.OpenRead(sourcePath))))
                {
                    // An empty file has no first token, so it returns false before validation.
                    if (!reader.Read()) return false;
                    if (!IsValidJsonFile(sourcePath)) return false;
                    var serializer = JsonSerializer.Create();
                    Obj result = serializer.Deserialize<Obj>(reader);
                    return OnValue(result);
                }
            }
            catch (Exception e)
            {
                e.Track();
                return false;
            }

            return false;
        }
    }
}
