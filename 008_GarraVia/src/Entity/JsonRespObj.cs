/*
 * Three settable values, ret, error and msg, with no logic or defaults.
 */
namespace GarraVia.Entity
{
    class JsonRespObj
    {
        public int ret { get; set; }
        public string error { get; set; }
        public string msg { get; set; }
    }
}
