/*
 * Plays the last, landing part of the standing special 2. The state is flagged as special and as
 * an attack. On entry the character loses control and has its facing corrected. On set frames, the
 * update spawns the landing spark with its sound and plays a swoosh. It returns to "Gingando" when
 * the animation ends. Update does not advance physics.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    /// <summary>
    /// SpecialAttack2Standing
    /// </summary>
    public class EstadoEspecial2EmPePousando : EstadoPersonagem
    {
        public EstadoEspecial2EmPePousando(Personagem personagem)
            : base("Especial2EmPePousando", "Especial02Fin04", personagem)
        {
            // The Especial flag is set in the constructor, so it holds for every instance of this
            // state.
            this.Especial = true;
        }

        private int FrameEfeitoPouso
        {
            get
            {
                return Constantes.Lourenco.Int("Especial2EmPePousando.FrameEfeitoPouso");
            }
        }    

        private int FrameSom
        {
            get
            {
                return Constantes.Lourenco.Int("Especial2EmPePousando.FrameSom");
            }
        }

        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            this.CorrigirLado(false);
        }

        public override void Update(int frameAtual)
        {
            // FrameEfeitoPouso and FrameSom are separate checks. If both hold the same number,
            // both effects fire on that frame.
            if (frameAtual == FrameEfeitoPouso)
            {
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }

            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            // Only the end of the animation leaves the state. Control stays off until the next
            // state sets it.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
