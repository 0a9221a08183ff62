/*
 * Singleton MonoBehaviour that collects device and app details through an Android Java helper
 * class and registers the device with the analytics server. After registering, it reports player
 * ids, payments and log entries through the proxy coroutines. Init must be called first: it
 * creates the proxies once, fills the cached device fields, and sends the init request whose reply
 * sets _userId. SetUserId, Pay and Log go through UploadData, which runs their work at once when
 * _userId is positive and otherwise re-runs Init and continues from its result. All requests run
 * as coroutines on this component, which Instance keeps alive across scenes.
 */
using System;
using System.Collections.Generic;
using SDKMerge.Analytics.Entity;
using SDKMerge.Analytics.Proxy;
using UnityEngine;

namespace SDKMerge.Analytics
{
    public class SDKAnalytics : MonoBehaviour, ISDKAnalytics
    {
        /// <summary>
        /// Sent to the server in the init request and printed when Init first runs.
        /// </summary>
        private const string Ver = "1.1.3";
        private const string Tag = "SDKAnalytics";
        /// <summary>
        /// Fixed value included in every init, user-id, pay and log request body.
        /// </summary>
        private const int TargetAPI = 2;
        
        /// <summary>
        /// Server-assigned id. It stays -1 until an init reply arrives and is overwritten by every
        /// reply, so a later failed Init resets it to -1 or the non-positive id returned.
        /// UploadData treats any value &lt;= 0 as not registered.
        /// </summary>
        private int _userId = -1;

        //应用Id
        private int _appId;

        //应用唯一标识
        private string _identifier;

        //渠道信息
        private string _channel;

        //设备ID（旧）
        private string _deviceID;

        //设备ID
        private string _deviceID2;
        
        //区域标识 
        private string _localeIdentifier;
        
        //Android设备号
        private string _anid;

        //设备品牌信息 
        private string _brand;

        //设备型号
        private string _model;

        //操作系统版本
        private string _osVer;

        //是否已经初始化数据
        private bool _initDataDone;

        //辅助类
        private InitProxy _initProxy;
        /// <summary>
        /// The proxies are created only in Init's first pass and are null before it. The
        /// _initDataDone check in UploadData keeps SetUserId, Pay and Log from reaching them early.
        /// </summary>
        private SetUserIdProxy _setUserIdProxy;
        private PayProxy _payProxy;
        private LogProxy _logProxy;

        //单例
        private static SDKAnalytics _instance;

        /// <summary>
        /// Lazily creates a GameObject carrying this component on first access. DontDestroyOnLoad
        /// keeps it, and the coroutines started on it, alive through scene loads.
        /// </summary>
        public static SDKAnalytics Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GameObject(Tag).AddComponent<SDKAnalytics>();
                DontDestroyOnLoad(_instance.gameObject);
                return _instance;
            }
        }
        
        //当前activity
        private static AndroidJavaObject _context;
        /// <summary>
        /// Current Android activity, fetched from UnityPlayer once and cached in a static field.
        /// The using block disposes only the UnityPlayer class handle, not the cached activity.
        /// </summary>
        private static AndroidJavaObject Context
        {
            get
            {
                if (_context != null)
                {
                    return _context;
                }

                using (AndroidJavaObject obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    _context = obj.GetStatic<AndroidJavaObject>("currentActivity");
                    return _context;
                }
            }
        }

        //辅助类
        private AndroidJavaObject _deviceClass;
        /// <summary>
        /// Handle to the Java DeviceIdUtil class. It is created on first use and reused for every
        /// device query.
        /// </summary>
        private AndroidJavaObject DeviceClass
        {
            get
            {
                if (_deviceClass != null)
                {
                    return _deviceClass;
                }
                
                _deviceClass = new AndroidJavaClass("com.sdkmerge.analytics.DeviceIdUtil");
                return _deviceClass;
            }
        }

        //日志用户id
        private string logUserId;
        
        /// <summary>
        /// Returns the cached new-style id when it is non-empty. Otherwise it first asks the legacy
        /// class to fill _deviceID, then the current class for _deviceID2. So _deviceID is
        /// refreshed only on calls where _deviceID2 was still empty. An empty result is not cached,
        /// and both Java calls repeat next time.
        /// </summary>
        public string GetDeviceId()
        {
            if (!string.IsNullOrEmpty(_deviceID2))
            {
                return _deviceID2;
            }

            using AndroidJavaClass oldObj = new AndroidJavaClass("com.sdkmerge.analytics.DeviceIdUtil_OLD");
            _deviceID = oldObj.CallStatic<string>("getDeviceId", Context);
            
            _deviceID2 = DeviceClass?.CallStatic<string>("getDeviceId", Context);
            return _deviceID2;
        }

        /// <summary>
        /// Same cache rule as the other getters: only a non-empty value is kept, so null or empty
        /// from Java is requested again on every call.
        /// </summary>
        public string GetAnId()
        {
            if (!string.IsNullOrEmpty(_anid))
            {
                return _anid;
            }
            
            _anid = DeviceClass?.CallStatic<string>("getAndroidId", Context);
            return _anid;
        }
        
        /// <summary>
        /// Not cached; every call goes to Java.
        /// </summary>
        public string GetAnIdMD5()
        {
            return DeviceClass?.CallStatic<string>("getAndroidId_MD5", Context);
        }

        public string GetBrand()
        {
            if (!string.IsNullOrEmpty(_brand))
            {
                return _brand;
            }
            
            _brand = DeviceClass?.CallStatic<string>("getBrand");
            return _brand;
        }

        public string GetModel()
        {
            if (!string.IsNullOrEmpty(_model))
            {
                return _model;
            }

            _model = DeviceClass?.CallStatic<string>("getModel");
            return _model;
        }

        public string GetOSVer()
        {
            if (!string.IsNullOrEmpty(_osVer))
            {
                return _osVer;
            }
            
            _osVer = DeviceClass?.CallStatic<string>("getOSVer");
            return _osVer;
        }

        public string GetLocaleIdentifier()
        {
            if (!string.IsNullOrEmpty(_localeIdentifier))
            {
                return _localeIdentifier;
            }
            
            _localeIdentifier = DeviceClass?.CallStatic<string>("getLocaleIdentifier");
            return _localeIdentifier;
        }

        /// <summary>
        /// Reads Unity's application identifier instead of calling Java, with the same non-empty
        /// caching.
        /// </summary>
        public string GetIdentifier()
        {
            if (!string.IsNullOrEmpty(_identifier))
            {
                return _identifier;
            }
            
            _identifier = Application.identifier;
            return _identifier;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="appId">分配的应用Id</param>
        /// <param name="channel">渠道信息</param>
        /// <param name="initResult">初始化后回调，参数为初始化成功与否</param>
        public void Init(int appId, string channel, Action<bool> initResult = null)
        {
            // One-time setup that stores appId and channel and creates the proxies. Later calls,
            // including retries from UploadData, keep the first appId and channel even if
            // different values are passed.
            if (!_initDataDone)
            {
                Debug.Log(Tag + " Init: Ver= " + Ver);
                _appId = appId;
                _channel = channel;
                _initProxy = new InitProxy();
                _setUserIdProxy = new SetUserIdProxy();
                _payProxy = new PayProxy();
                _logProxy = new LogProxy();
                
                _initDataDone = true;
            }
            
            // Each getter may call into Java. Any exception aborts with a false result before a
            // request is sent. The fields are logged because the getters cache into them.
            try
            {
                //日志
                Debug.Log(Tag + " Init: --------------------------");
                
                GetAnId();
                Debug.Log(Tag + " GetAnId= " + _anid);
                
                GetBrand();
                Debug.Log(Tag + " GetBrand= " + _brand);
                
                GetModel();
                Debug.Log(Tag + " GetModel= " + _model);
                
                GetOSVer();
                Debug.Log(Tag + " GetOSVer= " + _osVer);
                
                GetDeviceId();
                // Logs the legacy id field that GetDeviceId sets as a side effect, not its return
                // value.
                Debug.Log(Tag + " GetDeviceId= " + _deviceID);
                
                GetIdentifier();
                Debug.Log(Tag + " GetIdentifier= " + _identifier);
                
                GetLocaleIdentifier();
                Debug.Log(Tag + " GetLocaleIdentifier= " + _localeIdentifier);

                //日志
                Debug.Log(Tag + " Init: --------------------------");
            }
            catch (Exception)
            {
                Debug.LogError(Tag + " Init: 初始化错误,请检查aar或.m文件");
                initResult?.Invoke(false);
                return;
            }

            // Application.version is read fresh on each call; every other device value comes from
            // the caches filled above.
            InitInfoReq initReq = new InitInfoReq(_appId, _deviceID, _deviceID2, _channel, _identifier, Application.version, Ver, _localeIdentifier, _anid, _brand, _model, _osVer, TargetAPI);
            // A missing data object and an id <= 0 both count as failure. For example, id 0 gives
            // _userId 0 and initResult(false), while id 42 starts the pay-report restore for 42
            // and then reports true. If the request itself fails, this handler is never called, so
            // initResult never fires.
            StartCoroutine(_initProxy.StartInitReqCor(initReq, res =>
            {
                _userId = res.data?.id ?? -1;
                if (_userId <= 0)
                {
                    Debug.LogError($"{Tag} InitDone: 初始化内部错误 {_userId} {res.data?.msg}");
                    initResult?.Invoke(false);
                    return;
                }

                //开始恢复支付上报数据
                StartCoroutine(_payProxy.StartRestorePayReportReqCor(_userId, null));
                
                //初始化后执行相关操作
                initResult?.Invoke(true);
            }));
            // Runs right after the coroutine starts, before any reply arrives, so it shows the
            // collected ids, not the init outcome.
            Debug.Log(Tag + " InitDone:\nDeviceID= " + _deviceID + "\nDeviceID2= " + _deviceID2 + "\nLocale= " + _localeIdentifier);
        }
        
        /// <summary>
        /// 上报初始化数据
        /// </summary>
        private void UploadData(Action<bool> action)
        {
            // Without a prior Init, only the warning is logged; action is never invoked.
            if (!_initDataDone)
            {
                Debug.LogWarning(Tag + " UploadData: 未初始化数据,请先调用Init");
                return;
            }

            // The device is not yet registered, so Init is re-run with the stored appId and
            // channel and its result drives action. Action therefore runs later, or never if the
            // request fails in transit.
            if (_userId <= 0)
            {
                Debug.LogWarning($"{Tag} UploadData: 获取UserID={_userId},自动调用Init");
                Init(_appId, _channel, action);
                return;
            }
            
            // Already registered: action runs synchronously with true.
            action?.Invoke(true);
        }

        /// <summary>
        /// 上报玩家ID
        /// </summary>
        /// <param name="userId"></param>
        public void SetUserId(string userId)
        {
            // The player id is sent only after a successful init; on failure it is discarded.
            UploadData(initDone =>
            {
                if (!initDone)
                {
                    return;
                }
                
                SetUserIdInfoReq setIdReq = new SetUserIdInfoReq(_userId, userId, TargetAPI);
                StartCoroutine(_setUserIdProxy.StartSetUserIdReqCor(setIdReq, null));
            });
        }

        /// <summary>
        /// 调用支付接口时进行支付上报
        /// </summary>
        /// <param name="orderId">支付订单Id(不能重复)</param>
        /// <param name="itemName">物品名称</param>
        /// <param name="price">支付金额</param>
        /// <param name="currency">币种（CNY表示人民币,USD表示美元）</param>
        public void Pay(string orderId, string itemName, int price, string currency)
        {
            UploadData(initDone =>
            {
                // The request is built before the initDone check, so a payment made while init
                // fails is kept rather than lost. In that case it carries whatever non-positive
                // _userId is current.
                PayInfoReq payReq = new PayInfoReq(_userId, Application.version, orderId, itemName,price, currency, TargetAPI);
                Debug.Log($"{Tag} Pay: 请求数据= {payReq}");

                if (!initDone)
                {
                    // Queued on the pay proxy. Init starts StartRestorePayReportReqCor after its
                    // next successful reply.
                    _payProxy.AddRestorePayReportData(payReq);
                    return;
                }

                StartCoroutine(_payProxy.StartPayReportReqCor(payReq, null));
            });
        }

        /// <summary>
        /// 设置Log用户id，该方法需要在 Log 方法之前调用
        /// </summary>
        /// <param name="userId">自定义id</param>
        public void SetLogUserId(string userId)
        {
            logUserId = userId;
        }
        
        /// <summary>
        /// 日志上报
        /// </summary>
        /// <param name="key">日志标记key</param>
        /// <param name="content">日志内容</param>
        /// <param name="dict">日志键值对内容</param>
        public void Log(string key, string content, Dictionary<string, string> dict = null)
        {
            // Checked before UploadData, so without a log user id nothing is sent and no Init
            // retry happens.
            if (string.IsNullOrEmpty(logUserId))
            {
                Debug.LogError($"{Tag} Log: 未设置日志用户id,请先调用 SetLogUserId");
                return;
            }

            UploadData(initDone =>
            {
                // Local time formatted as year-month-day and 24-hour hour:minute:second, sent as
                // logInfo.
                String logInfo = DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                // Extra key-value pairs are sent as one JSON string. A null dict or a failed
                // serialization both leave it null.
                String cus = dict == null ? null : _logProxy.ToJson(dict);
                
                LogInfoReq logInfoReq = new LogInfoReq(_appId, logUserId, logInfo, key, content, cus, TargetAPI);
                Debug.Log($"{Tag} Log: 请求数据= {logInfoReq}");
                
                // initDone is not checked here, so the entry is sent whether or not the triggered
                // Init succeeded. It carries _appId and logUserId, not the server user id.
                StartCoroutine(_logProxy.StartLogReqCor(logInfoReq, null));
            });
        }
    }
}
