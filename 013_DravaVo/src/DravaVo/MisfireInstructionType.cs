/*
 * Integer codes choosing how a trigger handles a missed fire time.
 */
namespace DravaVo
{
    public class MisfireInstructionType
    {
        public const int IGNORE = 1;// 忽略，当此次执行beyond窗口期则丢弃任务
        public const int FIRE_ALL = 2; //  立即执行，不考虑任务执行是否已beyond窗口期，会立即执行一次
    }

}
