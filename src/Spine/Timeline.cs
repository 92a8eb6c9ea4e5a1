/*
 * Timelines apply to a skeleton between lastTime and time, given an event list and an alpha.
 */
using System.Collections.Generic;

namespace Spine
{
    public interface Timeline
    {
        void Apply(Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
    }
}
