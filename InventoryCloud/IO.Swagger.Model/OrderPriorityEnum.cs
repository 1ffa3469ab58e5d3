/*
 * Enumerates priorities 0–10 with alias names. PriorityLimitValue equals Ten, the highest value,
 * and NotApplicable is the default 0.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum OrderPriorityEnum
    {
        NotApplicable = 0,
        None = 1, One = 1,
        Low = 2, Two = 2,
        Three = 3, Medium = 3,
        High = 4, Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
        Nine = 9,
        Ten = 10, PriorityLimitValue = 10,
    }
}
