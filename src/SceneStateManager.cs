using System.Collections.Generic;

//------------------------------------------------------------
// 상태 머신
//------------------------------------------------------------

public class SceneStateManager
{    
//------------------------------------------------------------
// variable
//------------------------------------------------------------
    private     SceneState3             m_CurrState    = null;   
//------------------------------------------------------------
// variable end
//------------------------------------------------------------


//------------------------------------------------------------
// 메세지 관련
    private     Queue< SceneState3 >    m_StateMsgQueue = null; //상태 정보를 저장하기 위하여 큐를 사용함.
//------------------------------------------------------------
// 메세지 관련 end
//------------------------------------------------------------
    public SceneStateManager()
    {
    }


    public bool Initialize()
    {
        // PushState and Destroy need the queue, so Initialize must be called first; otherwise they
        // throw.
        m_StateMsgQueue = new Queue< SceneState3 >();
        return true;
    }

    public void Destroy()
    {
        // Pending switches are discarded, but the current state gets no OnExit and stays set.
        m_StateMsgQueue.Clear();
    }

    //------------------------------------------------------------
    // 순서
    // 1. 상태 메시지 큐에 값을 넣어줌
    // 2. Update()에서 상태 변경을 감시
    // 3. 상태 Class에 onExit을 실행 해 줌
    // 4. 새로운 상태 Class Onentry
    // 5. 현재 상태에 현재 상태 Class를 물려줌
    // 6. OnUpdate 실행
    //------------------------------------------------------------
    public void PushState( SceneState3 sceneState )
    {
        // Nothing changes until the next Update, so several pushes in one frame are applied in the
        // order they were pushed.
        m_StateMsgQueue.Enqueue( sceneState );
    }

    //------------------------------------------------------------
    //3,4,5를 한번에 실행합니다.
    //------------------------------------------------------------
    void SwapState(SceneState3 currState, SceneState3 nextState)
    {
        if ( currState != null ) {
            currState.OnExit();
        }

        // nextState is never null here because ChangeState stops on a null from PopState, so
        // pushing null works like an empty queue and also stops the draining of later entries.
        nextState.OnEnter();
        
    }
    //------------------------------------------------------------
    // 1. 상태 메시지 큐에서 머리부터 하나씩 빼옵니다 
    //      이 부분은 Queue이기 때문에 앞에서 뺴오면 넣어진 순서대로 변경이 됩니다.
    //  .상태 메신나 큐가 널이거나 비면 널 리턴
    //  .상태 메시지를 머리부터 하나씩 읽는다.
    //------------------------------------------------------------
    SceneState3 PopState()
    {
        // The null check lets Update run before Initialize without throwing.
        if ( m_StateMsgQueue != null && m_StateMsgQueue.Count > 0 ) {
            return m_StateMsgQueue.Dequeue();
        }

        return null;
    }
    //------------------------------------------------------------
    // 큐에 쌓인 상태를 모두 차례대로 전환합니다.
    //------------------------------------------------------------
    void ChangeState()
    {
        // 상태 전환은 Pop의 리턴 값의 null체크를 통해, 언제 전환 하는걸  다 끝내고 update로 들어갈것인가를 정하게 된다.
        // swapstate에는 동일하다..어차피 있었으니까..
        while ( true ) {
            //하나씩 뺴온다고 생각하면 간편..
            SceneState3 nextState = PopState();

            //메세지가 비었을 때 체크를 해주어야 한다...쓰잘떼기 없는 루프를 체크하기 위해..
            if ( nextState == null ) {
                break;
            }

            //비어져있지 않으면 시작..
            SwapState( m_CurrState, nextState );
            // Every state in between still gets OnEnter and OnExit; only the last one becomes
            // current and gets Update.
            m_CurrState = nextState;
        }
    }
    public void Update()
    {
        // 1. 상태 변경 체크
        ChangeState();

        // 3. Update는 하나 상태가 바뀌면 돌아갈수는 없으므로..상태가 바뀌었을때 와 조건이 만족했을때는 가장 마지막에 이루어 지도록 한다.
        //해외향 양지 적용시 Null체크. Null상태이면 그냥 리턴하도록 한다.
        if ( m_CurrState != null ) {
            // Update runs only after all switches are applied, so it always hits the newest state;
            // with no state yet, nothing runs.
            m_CurrState.Update();
        }
    }
}
