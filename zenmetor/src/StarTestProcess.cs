/*
 * Registry of the game's in-engine test cases. Each case is a coroutine registered under its
 * TESTCASES id with a description; while it runs it writes its findings with TestLog and reports
 * its outcome with TestFinish.
 */
using System.Collections;
using System.Collections.Generic;

public static class StarTestProcess
{
    public enum TESTCASES
    {
        TEST_SCENE
    }

    public delegate IEnumerator TestCase();

    private static Dictionary<TESTCASES, TestCase> testCases = new Dictionary<TESTCASES, TestCase>();
    private static Dictionary<TESTCASES, string> descriptions = new Dictionary<TESTCASES, string>();

    public static void AddTestCase(TESTCASES id, TestCase test, string description)
    {
        testCases[id] = test;
        descriptions[id] = description;
    }

    public static void TestLog(string message)
    {
        gtLogger.Log("test", message);
    }

    public static void TestFinish(bool result)
    {
        gtLogger.Log("test", result ? "test passed" : "test failed");
    }
}
