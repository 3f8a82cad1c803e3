using System;
using System.Collections.Generic;

namespace CyveZo.Common
{
    public static class TSVUtil
    {
        /// <summary>
        /// Parses TSV text into `string[][]`
        /// </summary>
        /// <param name="inputTSV"></param>
        /// <param name="skipFirstLine"> Skip a parsed first line before returning </param>
        /// <param name="verifyUniformColumns"> Throws Exception when columns of rows don't have same number of columns </param>
        /// <returns></returns>
        public static string[][] Parse(string inputTSV, bool skipFirstLine = false, bool verifyUniformColumns = true)
        {
            var lines = new List<string[]>();
            // Splitting on both CR and LF turns CRLF into an empty entry, which is dropped below.
            // Blank lines are dropped too, so row numbers in errors count only non-empty lines.
            foreach (var textLine in inputTSV.Split(new [] {'\n','\r'} ))
            {
                if (!string.IsNullOrEmpty(textLine)) 
                {
                    var parsedLine = textLine.Split('\t');
                    lines.Add(parsedLine);
                }
            }

            // The check runs before the header row is removed, so the header must have the same
            // column count as the data rows.
            if (verifyUniformColumns && lines.Count != 0)
            {
                var columCountOfFirstLine = lines[0].Length;

                for(var i=0;i<lines.Count;++i)
                {
                    var columCountOfTargetLine = lines[i].Length;
                    if(columCountOfFirstLine != columCountOfTargetLine)
                    {
                        // Row numbers are 1-based. Tabs inside a field are not escaped, so a stray
                        // tab gives an extra column.
                        throw new InvalidOperationException($"# of columns in row 1 ({columCountOfFirstLine}) != # of columns in row {i+1} ({columCountOfTargetLine})");
                    }
                }
            }
            
            if (skipFirstLine && lines.Count >= 1)
            {
                lines.RemoveAt(0);
            }
            return lines.ToArray();
        }
    }
}
