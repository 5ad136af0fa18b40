/*
 * Narrows Acao to fighter actions. At construction it takes the fight screen, and from it
 * subclasses can find the opponent, both fighters' current states, whether a cancel is open and
 * which side the opponent is on.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Jogabilidade
{
    public abstract class AcaoPersonagem : Acao
    {
        protected Personagem personagem;
        protected TelaLuta telaLuta;

        protected AcaoPersonagem(string id, string idEstado, string idSequenciaPassos, Personagem personagem)
            : base(id, idEstado, idSequenciaPassos, personagem)
        {
            this.personagem = personagem;
            // The fight screen is fetched once, at construction, from the service registry. It
            // must therefore be registered before any action is built.
            this.telaLuta = Servicos.Get<TelaLuta>();
        }

        protected bool PodeCancelarNesteFrame()
        {
            // Asks the fighter's current state whether it can be cancelled, passing the state
            // controller's current frame.
            return personagem.ControladorEstados.EstadoAtual.PodeCancelarNesteFrame(personagem.ControladorEstados.FrameAtual);
        }

        protected Personagem Adversario
        {
            get
            {
                // Returns whichever of the screen's two fighters is not this one. It is not
                // cached, so it is looked up again on every read.
                return telaLuta.PersonagemUm != personagem ? telaLuta.PersonagemUm : telaLuta.PersonagemDois;
            }
        }

        protected EstadoPersonagem EstadoPersonagem
        {
            get
            {
                // This cast throws if the current state is not an EstadoPersonagem.
                return (EstadoPersonagem)personagem.ControladorEstados.EstadoAtual;
            }
        }

        protected EstadoPersonagem EstadoAdversario
        {
            get
            {
                return (EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual;
            }
        }

        protected bool PegouAlgumHit
        {
            get
            {
                // True if the current state has registered an attack, body or guard hit. All three
                // flags are cleared when that state is initialized.
                return EstadoPersonagem.AcertouAtaque || EstadoPersonagem.AcertouCorpo || EstadoPersonagem.AcertouDefesa;
            }
        }

        protected bool AdversarioEstaNaEsquerda()
        {
            // On equal X the side comes from facing, and a fighter not facing right counts the
            // opponent as on its left. Example: own X 400 and opponent X 300 gives true.
            if (personagem.Posicao.X == Adversario.Posicao.X)
            {
                return !personagem.ViradoParaDireita;
            }
            else
            {
                return personagem.Posicao.X > Adversario.Posicao.X;
            }
        }
    }
}
