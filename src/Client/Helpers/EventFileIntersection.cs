/*
 * Builds the list of archive events shown for a channel by fetching them per record event type and
 * then adjusting or dropping them based on their record files. The public overloads loop over
 * every type registered in VideoTypeHolder and join the results per type. Each per-type query
 * drops three kinds of event: those whose only file is still open, those with no files, and those
 * whose files were all removed by the user. It also moves start times forward to the first kept
 * file, fills open stop times from the files, and sorts by start time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using API;
using GUI.Holders;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;

namespace GUI.Client.Helpers
{
    /// <summary>
    /// Получить List событий, с учетом того, что есть один файл и событие без интервалов
    /// </summary>
    public class EventFileIntersection
    {
        /// <summary>
        /// Runs one query per key of VideoTypeHolder.VideoTypes and joins the lists in dictionary
        /// order, so the result is sorted only within each type's block. If no video types are
        /// registered, the result is empty.
        /// </summary>
        public static List<IArchiveEvent> ExecuteIntersection(long channelId, DateTime start, DateTime end)
        {
            var events = new List<IArchiveEvent>();
            foreach (RecordEventType recordEventType in VideoTypeHolder.Instance.VideoTypes.Keys)
            {
                events.AddRange(ExecuteIntersection(channelId, start, end, recordEventType));
            }

            return events;
        }

        /// <summary>
        /// Same as the range overload, with the range set to the bounds that DayStartDate and
        /// DayEndDate give for the passed date.
        /// </summary>
        public static List<IArchiveEvent> ExecuteIntersection(long channelId, DateTime date)
        {
            var events = new List<IArchiveEvent>();
            foreach (RecordEventType recordEventType in VideoTypeHolder.Instance.VideoTypes.Keys)
            {
                events.AddRange(ExecuteIntersection(channelId, date.DayStartDate(), date.DayEndDate(), recordEventType));
            }

            return events;
        }

        public static List<IArchiveEvent> ExecuteIntersection(long channelId, DateTime startTime, DateTime stopTime, RecordEventType eventType)
        {
            // A null or empty result from the archive controller is turned into an empty list.
            IList<IArchiveEvent> archiveEvents = IoCServiceHelper.GetArchiveEvents(channelId, startTime, stopTime, eventType);

            if (archiveEvents == null || archiveEvents.Count == 0)
            {
                return new List<IArchiveEvent>();
            }

            // Picks events that have exactly one file which is still open, meaning its StopRecord
            // is null or falls exactly at midnight. For example, one file with StopRecord null
            // gives counts 1 == 1 and the event is picked. Two files, or one file that stopped at
            // 12:30, are not picked.
            IList<IArchiveEvent> resultIntersected = (from c in
                                                          (from ev in archiveEvents
                                                           select new
                                                           {
                                                               ev,
                                                               recordingFiles = GetRecordingFiles(ev)
                                                           })
                                                      where (c.ev.RecordFiles != null &&
                                                             c.ev.RecordFiles.Count == 1 &&
                                                             c.ev.RecordFiles.Count == c.recordingFiles.Count)
                                                      select c.ev).ToList();

            // Drops the picked one-open-file events from further processing and from the result.
            archiveEvents = archiveEvents.Except(resultIntersected).ToList();

            archiveEvents = (from ev in archiveEvents orderby ev.StartTime select ev).ToList();

            IList<IArchiveEvent> videoEvents = new List<IArchiveEvent>();

            foreach (IArchiveEvent ev in archiveEvents)
            {
                // Sorting the files here assigns a new list to the event, so callers see their
                // files reordered; a missing list becomes an empty one.
                ev.RecordFiles = (from recFile in ev.RecordFiles ?? new List<IRecordFile>() orderby recFile.StartRecord select recFile).ToList();

                // If every file is user-removed, the event goes to videoEvents and is dropped at
                // the Except below. That also covers an event with no files, since 0 == 0.
                List<IRecordFile> userRemovedFiles = GetUserRemovedFiles(ev);

                if (ev.RecordFiles.Count == userRemovedFiles.Count)
                {
                    videoEvents.Add(ev);
                }
                else
                {
                    if (ev.RecordFiles.Count > 0)
                    {
                        // In this branch at least one file is not removed, so starts is never
                        // empty here. The start is pushed forward to the earliest kept file but
                        // never moved back. Example: an event at 10:00 whose earliest kept file
                        // starts at 10:05 gets StartTime 10:05. An event at 10:10 keeps 10:10.
                        List<DateTime> starts = (from rf in ev.RecordFiles where !rf.IsRemoved select rf.StartRecord).ToList();
                        DateTime start = starts.Count > 0 ? starts.Min() : DateTime.MinValue;
                        ev.StartTime = (ev.StartTime > start) ? ev.StartTime : start;
                    }
                }
            }

            // Events whose files were all removed are taken out here, after the loop, so the
            // loop's foreach runs over an unchanged list.
            archiveEvents = archiveEvents.Except(videoEvents).ToList();

            // Picks the remaining events whose StopTime is null or at midnight. These are the same
            // objects as in archiveEvents, so setting StopTime below changes the returned events.
            resultIntersected = GetRecordingEvents(archiveEvents);

            foreach (IArchiveEvent ev in resultIntersected)
            {
                if (ev.RecordFiles.Count > 0)
                {
                    // The open stop is replaced with the latest StopRecord among files that have
                    // one.
                    ev.StopTime = (from rf in ev.RecordFiles where rf.StopRecord.HasValue select rf.StopRecord.Value).Max();
                }
            }

            // Sorted again because StartTime values may have changed in the loop above.
            return (from ev in archiveEvents orderby ev.StartTime select ev).ToList();
        }

        public static bool HasEvents(long channelId, DateTime startTime, DateTime stopTime)
        {
            return IoCServiceHelper.HasEvents(channelId, startTime, stopTime);
        }

        private static List<IArchiveEvent> GetRecordingEvents(IList<IArchiveEvent> events)
        {
            if (events == null)
            {
                return new List<IArchiveEvent>();
            }

            // An event counts as still recording when its stop is missing or its time of day is
            // exactly 00:00:00.
            return (from ev in events where (ev.StopTime == null || ev.StopTime.Value.TimeOfDay == TimeSpan.Zero) select ev).ToList();
        }

        private static List<IRecordFile> GetRecordingFiles(IArchiveEvent ev)
        {
            if (ev.RecordFiles == null)
            {
                return new List<IRecordFile>();
            }

            // Same midnight-or-null rule as GetRecordingEvents, applied to the event's files.
            return
                (from file in ev.RecordFiles where (file.StopRecord == null || file.StopRecord.Value.TimeOfDay == TimeSpan.Zero) select file)
                    .ToList();
        }

        private static List<IRecordFile> GetUserRemovedFiles(IArchiveEvent ev)
        {
            if (ev.RecordFiles == null)
            {
                return new List<IRecordFile>();
            }

            return (from file in ev.RecordFiles where (file.IsRemoved) select file).ToList();
        }

        public static List<DateTime> GetEventsByDay(List<long> channels, DateTime fromDt, DateTime toDt)
        {
            return IoCServiceHelper.GetEventsByDay(channels, fromDt, toDt);
        }
    }
}
