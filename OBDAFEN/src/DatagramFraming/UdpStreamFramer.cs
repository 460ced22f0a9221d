/*
 * Splits a UDP byte stream from one remote into messages and queues them for the owning
 * vmUdpServer or vmUdpClient. Each FeedData chunk is appended to _buffer; the header and tailer
 * patterns that are non-empty choose the framing mode. FindSequence locates the delimiters, and
 * each message is queued by EnqueuePackage and echoed by ShowData while the rest waits for more
 * data. Every FeedData call stops a one-shot timer that is restarted when a partial message may
 * remain, and after that silence OnTimeout turns the leftover into one message. The synchronized
 * members and OnTimeout share the instance's own lock.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using System.Timers;

using OBDAFEN.TcpIp;

namespace DatagramFraming
{
    internal class UdpStreamFramer
    {

        /// <summary>
        /// Finished messages in arrival order; DequeuePackage removes from index 0, new ones go to
        /// the end.
        /// </summary>
        private List<byte[]> _packages;
        /// <summary>
        /// Bytes received and not yet framed; both FeedData and OnTimeout take from its front.
        /// </summary>
        private List<byte> _buffer;
        /// <summary>
        /// With AutoReset false each Start produces at most one OnTimeout.
        /// </summary>
        private System.Timers.Timer _timeoutTimer;      //超时控制

        /// <summary>
        /// The constructor used decides which of _server and _client is non-null; notifications go
        /// only to that one.
        /// </summary>
        private vmUdpServer _server;
        private vmUdpClient _client;
        /// <summary>
        /// Handed as-is to RaiseDataComing and ShowRecvData to identify the sending remote.
        /// </summary>
        private string _remoteId;            //远程标识符

        /// <summary>
        /// Used only when a header but no tail is set: 1 while a body follows a consumed header,
        /// reset to 0 once the next header cuts that body.
        /// </summary>
        private int _headerCount;
        private int _timeout;            //延时

        /// <summary>
        /// The timer is enabled here at construction; its first tick finds an empty buffer and
        /// queues nothing.
        /// </summary>
        public UdpStreamFramer(vmUdpServer server, string remoteId, int timeout)
        {
            _packages = new List<byte[]>(10);
            _buffer = new List<byte>(1000);
            _headerCount = 0;

            _server = server;
            _remoteId = remoteId;
            _timeout = timeout;

            //启动超时控制
            _timeoutTimer = new System.Timers.Timer(timeout);
            _timeoutTimer.Elapsed += new ElapsedEventHandler(OnTimeout);
            _timeoutTimer.Enabled = true;
            _timeoutTimer.AutoReset=false;
        }
        /// <summary>
        /// The package is queued before RaiseDataComing, so handlers already see it in
        /// PackageCount. The event is raised outside the lock, so a handler may call Get.
        /// </summary>
        private void EnqueuePackage(byte[] package)
        {
            lock (this) _packages.Add(package);
            if (_client != null) _client.RaiseDataComing(_remoteId);
            if (_server != null) _server.RaiseDataComing(_remoteId);
        }

        /// <summary>
        /// The timer starts disabled and first runs when FeedData starts it.
        /// </summary>
        public UdpStreamFramer(vmUdpClient client, string remoteId, int timeout)
        {
            _packages = new List<byte[]>(10);
            _buffer = new List<byte>(1000);
            _headerCount = 0;

            _client = client;
            _remoteId = remoteId;
            _timeout = timeout;

            //启动超时控制
            _timeoutTimer = new System.Timers.Timer(timeout);
            _timeoutTimer.Elapsed += new ElapsedEventHandler(OnTimeout);
            _timeoutTimer.Enabled = false;
            _timeoutTimer.AutoReset = false;
        }
        /// <summary>
        /// Runs after each EnqueuePackage so the display shows each queued message.
        /// </summary>
        private void ShowData(string remoteId, byte[] package)
        {
            if (_server != null) _server.ShowRecvData(remoteId, package);
            if (_client != null) _client.ShowRecvData(remoteId, package);
        }

        /// <summary>
        /// Raised on a thread-pool thread. Whatever is still buffered after the silence becomes one
        /// package. _headerCount restarts so the next header counts as a first one. The buffer is
        /// taken under the same lock as FeedData, so bytes fed meanwhile are not cleared with it.
        /// </summary>
        private void OnTimeout(object sender, ElapsedEventArgs e)
        {
            byte[] data;
            lock (this)
            {
                // The leftover is taken whole as one message, including a header not yet stripped.
                data = _buffer.ToArray();
                //因为超时，要把前导帧计数器清零
                _headerCount = 0;
                _buffer.Clear();
            }
            // Nothing is queued when the buffer is empty, for example on the first tick after the
            // server constructor.
            if (data.Length > 0)
            {
                EnqueuePackage(data);
                ShowData(_remoteId, data);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Reset()
        {
            // Both finished and partial data are lost; the timer is stopped so no flush of the
            // cleared bytes follows.
            _packages.Clear();
            _buffer.Clear();
            _timeoutTimer.Stop();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int PackageCount()
        {
            return _packages.Count;
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when the queue is empty; check PackageCount before
        /// calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public byte[] DequeuePackage()
        {
            byte[] package = _packages[0];
            _packages.RemoveAt(0);
            return package;
        }
        /// <summary>
        /// Queues directly, with no DataComing event and no display, in contrast to EnqueuePackage.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddPackage(byte[] package)
        {
            _packages.Add(package);
        }

        /// <summary>
        /// 消息解析方法，从接收的数组里，根据前导帧和后导帧分离出消息并追加到队列尾
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void FeedData(byte[] data, ref byte[] header, ref byte[] tailer)
        {
            // Returning before the timer is stopped lets an already running timeout continue for
            // an empty chunk.
            if (data.Length == 0) return;

            //追加到缓存
            _buffer.AddRange(data);

            //停止超时检测
            _timeoutTimer.Stop();

            //如果前导帧和后导帧正则表达式都为空，只添加超时监控并报文为该表达数组的结果
            if (tailer.Length == 0 && header.Length == 0)
            {
                // Without delimiters only silence frames data: the timer restarts on each chunk
                // and OnTimeout flushes everything gathered.
                _timeoutTimer.Start();
            }

            //如果有头没尾
            if (header.Length != 0 && tailer.Length == 0)
            {
                // With header 02, buffer x 02 A B 02 C: x 02 goes (count 1), A B is cut at the
                // next 02 (count 0), that 02 is consumed (count 1), and C waits for the timeout.
                int headerPos = FindSequence(_buffer, header);
                if (headerPos >= 0)
                {
                    do
                    {
                        // The header that closes one body is left at the buffer front and consumed
                        // as the first header of the next pass.
                        _headerCount++;
                        if (_headerCount == 1)
                            //将包头之前的数据(残存)清除
                            _buffer.RemoveRange(0, headerPos + header.Length);
                        else
                        {
                            //将从vend之前的数据从数据组里分离出来
                            byte[] package = _buffer.GetRange(0, headerPos).ToArray();
                            //将从vend之前的数据从数据组里清除
                            _buffer.RemoveRange(0, headerPos);
                            // The Synchronized monitor is still held by FeedData here; it is
                            // reentrant, so handlers on this thread may call PackageCount or
                            // DequeuePackage.
                            EnqueuePackage(package);
                            ShowData(_remoteId, package);
                            //分离出一条消息，从前导帧开始计数大于1的计数器清零
                            _headerCount = 0;
                        }
                        //查找下一条报文的开始
                        headerPos = FindSequence(_buffer, header);
                    }
                    while (headerPos >= 0);
                }
                //如果计数大于0，从遇到包头开始有需要启动超时计数器来做超时分帧
                if (_headerCount == 1) _timeoutTimer.Start();
            }

            //没有包头有包尾[后导帧]；
            if (header.Length == 0 && tailer.Length != 0)
            {
                // Tail-only: the bytes before each tail form a message and the tail is discarded;
                // with tail 0A, A B 0A C gives A B and leaves C.
                int tailPos = FindSequence(_buffer, tailer);
                if (tailPos >= 0)
                {
                    do
                    {
                        //包头组为空，没有包头，缓存开始去找到遇到的第一个包尾，即找到一个消息
                        //将从vstart之前的数据从数据组里分离出来
                        byte[] package = _buffer.GetRange(0, tailPos).ToArray();
                        //将分离过的数据从报文队列里清除
                        _buffer.RemoveRange(0, tailPos + tailer.Length);
                        EnqueuePackage(package);
                        ShowData(_remoteId, package);
                        //继续查找下一个[后导帧]
                        tailPos = FindSequence(_buffer, tailer);
                    } while (tailPos >= 0);
                }
                //缓存不为空，观察是否超期
                if (_buffer.Count > 0) _timeoutTimer.Start();
            }
            //有包头有包尾[后导帧]；
            if (header.Length != 0 && tailer.Length != 0)
            {
                // Both delimiters: the message is what lies between a header and the next tail,
                // with neither delimiter kept.
                int headerPos = FindSequence(_buffer, header);
                int tailPos = FindSequence(_buffer, tailer);
                // A tail at index 0 is accepted only if a header follows it, so the loop first
                // removes that stray tail and whatever precedes the header.
                if (headerPos >= 0 && (tailPos > 0 || (tailPos == 0 && headerPos > 0)))
                {
                    //分离出一条报文
                    bool found;
                    do
                    {
                        //如果没有头
                        if (headerPos < 0 || (tailPos <= headerPos)) _buffer.RemoveRange(0, headerPos);
                        else
                        {
                            // With header 02 and tail 03, buffer 03 02 A 03 first drops the
                            // leading 03; then start 1 and tail 2 yield A, and 3 bytes through the
                            // tail are removed.
                            int start = headerPos + header.Length;
                            //将从vstart之后的指定长度的数据从数据组里分离出来
                            byte[] package = _buffer.GetRange(start, tailPos - start).ToArray();
                            //将分离过的数据从报文队列里清除
                            EnqueuePackage(package);
                            ShowData(_remoteId, package);
                            // Everything up to and including the tail is removed after the owner
                            // has been notified, including any bytes ahead of the header.
                            _buffer.RemoveRange(0, tailPos + tailer.Length);
                        }
                        headerPos = FindSequence(_buffer, header);
                        tailPos = FindSequence(_buffer, tailer);
                        found = (headerPos >= 0 && (tailPos > 0 || (tailPos == 0 && headerPos > 0)));
                    } while (found);
                }
                //如果没有找到完整的报文，而是找到了头，将包头之前的数据清除
                if (headerPos >= 0 && tailPos < 0)  //没有finde tail
                {
                    //将包头之前的数据(残存)清除
                    _buffer.RemoveRange(0, headerPos);
                    //缓存不为空，观察是否超期
                    _timeoutTimer.Start();
                }
            }
        }
        /// <summary>
        /// Tries pattern at each offset from the front and returns the first start index, or -1.
        /// </summary>
        public int FindSequence(List<byte> buf, byte[] pattern)
        {
            // An empty pattern is treated as matching at 0.
            if (pattern.Length == 0) return 0;
            bool matched = false;
            // A pattern longer than the buffer gives zero iterations and so -1.
            for (int i = 0; i < (buf.Count - pattern.Length + 1); i++)
            {
                matched = true;
                for (int j = 0, k = i; j < pattern.Length; j++, k++)
                {
                    if (buf[k] != pattern[j])
                    {
                        matched = false;
                        break;
                    }
                }
                if (matched)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Same comparison as FindSequence, scanning from the last possible start backward, so the
        /// rightmost match is returned, or -1.
        /// </summary>
        public int FindLastSequence(List<byte> buf, byte[] pattern)
        {

            // An empty pattern is treated as matching at buf.Count.
            if (pattern.Length == 0) return buf.Count;
            bool matched = false;
            for (int i = (buf.Count - pattern.Length); i >= 0; i--)
            {
                matched = true;
                for (int j = 0, k = i; j < pattern.Length; j++, k++)
                {
                    if (buf[k] != pattern[j])
                    {
                        matched = false;
                        break;
                    }
                }
                if (matched)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
