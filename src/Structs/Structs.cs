/*
 * Data carriers: ApplyTextInput names a source, a target program UUID and field name, and text
 * content, while RunningProgram pairs a uuid with a program string.
 */
using UnityEngine;

namespace Structs {
    [System.Serializable]
    public struct ApplyTextInput {
        public string Source { get; set; }
        public string TargetProgramUuid { get; set; }
        public string TargetFieldName { get; set; }
        public string Content { get; set; }

        public ApplyTextInput(string source, string targetProgramUuid, string targetFieldName, string content) {
            this.Source = source;
            this.TargetProgramUuid = targetProgramUuid;
            this.TargetFieldName = targetFieldName;
            this.Content = content;
        }

        /// <summary>
        /// Includes all four properties verbatim, and string interpolation renders any null
        /// property as empty text.
        /// </summary>
        public override string ToString() {
            return $"ApplyTextInput(Source: {Source}, TargetProgramUuid: {TargetProgramUuid}, TargetFieldName: {TargetFieldName}, Content: {Content})";
        }
    }

    public class RunningProgram{
        public string uuid;
        public string program;
    }

}
