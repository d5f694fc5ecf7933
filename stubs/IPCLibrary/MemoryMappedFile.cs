// Stands in for the outside IPCLibrary: a named shared-memory mapping with only the members the
// shims call, handed on to the framework's memory-mapped files.
using System.IO.MemoryMappedFiles;

namespace IPCLibrary
{
    /// <summary>
    /// Opens, or creates, a named shared-memory mapping and reads elements out of it.
    /// </summary>
    public class MemoryMappedFile
    {
        private System.IO.MemoryMappedFiles.MemoryMappedFile m_File;
        private MemoryMappedViewAccessor m_View;

        public MemoryMappedFile(long size, string name)
        {
            m_File = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateOrOpen(name, size);
            m_View = m_File.CreateViewAccessor();
        }

        /// <summary>
        /// Copies count elements, starting at element dataOffset of the mapping, into buffer from
        /// bufferOffset.
        /// </summary>
        public void Read(double[] buffer, int bufferOffset, int dataOffset, int count)
        {
            m_View.ReadArray((long)dataOffset * sizeof(double), buffer, bufferOffset, count);
        }

        public void Read(float[] buffer, int bufferOffset, int dataOffset, int count)
        {
            m_View.ReadArray((long)dataOffset * sizeof(float), buffer, bufferOffset, count);
        }
    }
}
