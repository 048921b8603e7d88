using System.IO;
using System;
using System.Collections.Generic;

namespace ALRITRA.Frameworks.Core.Io
{
    /// <summary>
    /// Writes CSV rows to a series of files, starting a new file when the maximum number of lines is exceeded.
    /// </summary>
    public class SegmentedCsvWriter: IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentedCsvWriter" /> class.
        /// </summary>
        /// <param name="filenameFormatString">The filename format to use when the log file is segmented.</param>
        /// <param name="maxLines">The maximum number of lines (entries) allowed in a csv log file.</param>
        /// <param name="header">The log file headers that is to be used as column headings across all csv log files.</param>
        public SegmentedCsvWriter(string filenameFormatString, int maxLines, params object[] header) {
            // The format string gets the file id as {0}, starting at 0. For example, "out_{0}.csv"
            // gives out_0.csv, out_1.csv and so on.
            mFilenameFormatString = filenameFormatString;
            mCurrentFileId = 0;
            mUnwrittenLines = new List<object[]>();

            /// Set the maximum line limit.
            mMaxLines = maxLines;
            /// Set the header row to include in file creation.
            mHeaderRow = header;

            /// Setup the writer to split output across multiple log files.
            string filename = String.Format(filenameFormatString, mCurrentFileId);
            // FileMode.Create overwrites any existing file of that name.
            mCurrentCsvWriter = new CsvWriter(new FileStream(filename, System.IO.FileMode.Create));
            mCurrentCsvWriter.WriteRow(header);
            // mCurrentFileLineCount counts lines including the header, so a file holds at most
            // maxLines lines counting the header.
            mCurrentFileLineCount = 1; // include header row.
        }

        /// <summary>
        /// Disposes the underlying instances.
        /// </summary>
        public void Dispose() {
            /// Write pending log entries.
            Flush();
            /// Dispose of writer if it is not null.
            if (mCurrentCsvWriter != null) {
                mCurrentCsvWriter.Dispose();
            }
        }

        /// <summary>
        /// Flushes the underlying writer.
        /// </summary>
        public void Flush() {
            /// Write unsaved lines.
            foreach (object[] unwrittenfields in mUnwrittenLines) {
                /// if too many lines have been written to the current log file
                /// then seamlessly open a new log file and make it available by calling WriteRow as expected
                if ((mCurrentFileLineCount + 1) > mMaxLines) {
                    if (mCurrentCsvWriter != null) {
                        mCurrentCsvWriter.Dispose();
                    }

                    /// Increment up the file id.
                    mCurrentFileId++;

                    string filename = String.Format(mFilenameFormatString, mCurrentFileId);
                    mCurrentCsvWriter = new CsvWriter(new FileStream(filename, System.IO.FileMode.Create));
                    mCurrentCsvWriter.WriteRow(mHeaderRow);
                    mCurrentFileLineCount = 1; // include header row.
                }

                mCurrentCsvWriter.WriteRow(unwrittenfields);
                mCurrentFileLineCount++;
            }

            mUnwrittenLines.Clear();
        }

        /// <summary>
        /// Writes the fields of a log entry to the specified csv stream.
        /// </summary>
        /// <param name="fields">The fields of the log entry to write.</param>
        public void WriteRow(params object[] fields) {
            /// Must keep all lines in memory since it is not possible to write to the log file until all lines are accounted
            /// for because this is the only way to guarantee that each log file will contain the correct number of lines.
            mUnwrittenLines.Add(fields);
        }

        /// <summary>
        /// The csv writer.
        /// </summary>
        private CsvWriter mCurrentCsvWriter;

        /// <summary>
        /// Unsaved lines in memory.
        /// </summary>
        private List<object[]> mUnwrittenLines;

        /// <summary>
        /// Number of lines written to the current log file.
        /// </summary>
        private int mCurrentFileLineCount;

        /// <summary>
        /// Maximum lines that the file can contain.
        /// </summary>
        private int mMaxLines;

        /// <summary>
        /// The format used when creating filenames during splitting.
        /// </summary>
        private string mFilenameFormatString;

        /// <summary>
        /// The header row.
        /// </summary>
        private object[] mHeaderRow;

        /// <summary>
        /// The current file id.
        /// </summary>
        private int mCurrentFileId;
    }

}
