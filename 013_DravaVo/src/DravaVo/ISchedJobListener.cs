namespace DravaVo
{
    /**
      * 调度类的节点监听器，监听调度请求对节点的影响
      * 比如暂停一个job，其它节点需要得到通知
      */
    public interface ISchedJobListener
    {
        /**
        * Called by the <code>{@link Scheduler}</code> when a <code>{@link JobDetail}</code>
        * has been paused.
        */
        void JobPaused(SchedKey jobKey);

        /**
        * Called by the <code>{@link Scheduler}</code> when a <code>{@link JobDetail}</code>
        * has been resumed.
        */
        void JobResumed(SchedKey jobKey);
    }
}
